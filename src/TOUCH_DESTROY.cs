using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Removes this object as soon as it enters a trigger tagged "DESTROY".
/// </summary>
public class TOUCH_DESTROY : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Tag must match exactly; any other tag is ignored.
        if (other.gameObject.tag == "DESTROY")
        {
            Destroy(gameObject);
        }
    }
}
