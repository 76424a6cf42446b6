using UnityEngine;
using UnityEngine.UI;
public class TOUCH_PLAYER : MonoBehaviour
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
        // Matches only the tag spelled "PLATER"; a tag spelled differently never triggers this.
        if (other.gameObject.tag == "PLATER")
        {
            Destroy(gameObject);
        }
    }
}
