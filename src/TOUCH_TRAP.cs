/*
 * Reports trap contacts to the game manager with a half-second cooldown. ATK is set on a hit and
 * blocks further reports until Update clears it, once ATK_TIME reaches 0.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class TOUCH_TRAP : MonoBehaviour
{
    public GameObject GM;
    public bool ATK;
    public float ATK_TIME;

    // Use this for initialization
    void Start()
    {
        GM = GameObject.FindWithTag("IN_GM");
    }

    // Update is called once per frame
    void Update()
    {
        GM = GameObject.FindWithTag("IN_GM");

        if (ATK == true)
        {
            ATK_TIME += Time.deltaTime;
            // For example, at 60 frames per second about 30 frames pass before another trap
            // contact is reported.
            if (ATK_TIME >= 0.5f)
            {
                ATK = false;
                ATK_TIME = 0;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "TRAP" && ATK == false)
        {
            Debug.Log("A");
            GM.SendMessage("TOUCH_TRAP");
            ATK = true;
        }
    }
}
