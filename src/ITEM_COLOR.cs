/*
 * Tints this object with the RGB colour that the menu sliders save under keys R, G and B, always
 * at full alpha, re-reading them every frame so changes show live.
 */
using UnityEngine;
using UnityEngine.UI;

public class ITEM_COLOR : MonoBehaviour
{
    public float R;
    public float G;
    public float B;
    public float A;
    public bool UI;
    public Image THIS;
    // Start is called before the first frame update
    void Start()
    {
        R = PlayerPrefs.GetFloat("R");
        G = PlayerPrefs.GetFloat("G");
        B = PlayerPrefs.GetFloat("B");
        // With no Image assigned, it falls back to the SpriteRenderer on the same object.
        if (THIS == null)
        {
            GetComponent<SpriteRenderer>().color = new Vector4(R, G, B, 1);
        }
        if (THIS != null)
        {
            THIS.color = new Vector4(R, G, B, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        R = PlayerPrefs.GetFloat("R");
        G = PlayerPrefs.GetFloat("G");
        B = PlayerPrefs.GetFloat("B");
        if (THIS == null)
        {
            GetComponent<SpriteRenderer>().color = new Vector4(R, G, B, 1);
        }
        if (THIS != null)
        {
            THIS.color = new Vector4(R, G, B, 1);
        }
    }
}
