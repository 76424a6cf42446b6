using UnityEngine;

public class BG_MOVING : MonoBehaviour
{
    public float offset;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        // The offset grows without limit. With a repeating texture this scrolls the background
        // sideways at speed units per second.
        offset += Time.deltaTime * speed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
    }

    
}
