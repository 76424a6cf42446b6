/*
 * Collects health pickups. On trigger contact with an object tagged HP_ITEM, it notifies the game
 * manager found by tag, spawns the eat effect and destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;
public class TOUCH_HP_ITEM : MonoBehaviour
{
    public GameObject GM;
    public GameObject eat_eff;
  
    // Use this for initialization
    void Start()
    {
        GM = GameObject.FindWithTag("IN_GM");
    }

    // Update is called once per frame
    void Update()
    {
        // The manager is looked up again every frame, so one created or replaced after Start is
        // still reached.
        GM = GameObject.FindWithTag("IN_GM");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "HP_ITEM")
        {
            Debug.Log("A");
            GM.SendMessage("TOUCH_HP_ITEM");

            GameObject clone = Instantiate(eat_eff, gameObject.transform.position, gameObject.transform.rotation);
            // Parenting makes the effect follow this object as it moves.
            clone.transform.parent = gameObject.transform;

            Destroy(other.gameObject);
        }
    }
}
