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
        if (other.gameObject.tag == "PLAYER")
        {
            Destroy(gameObject);
        }
    }
}
