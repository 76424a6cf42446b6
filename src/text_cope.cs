using UnityEngine;
using UnityEngine.UI;

public class text_cope : MonoBehaviour
{
    public Text cope_target;
    public Text this_text;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame, so this text always mirrors the target.
        this_text.text = cope_target.text;
    }
}
