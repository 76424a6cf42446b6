/*
 * Makes the object rise. Start picks jump power and gravity from the saved PLAYER value. While a
 * button holds CHEAKE true, Update sets the body's velocity straight up every frame, and up gives
 * a single push.
 */
using UnityEngine;
using UnityEngine.UI;
public class UP : MonoBehaviour
{
    public float Jump_POWER;
    public bool CHEAKE;

    public float PLAYER_CHEAK_COUNT;
    // Use this for initialization
    void Start()
    {
        PLAYER_CHEAK_COUNT = PlayerPrefs.GetFloat("PLAYER");

        // A missing key reads as 0, giving power 5 at gravity 1. Value 1 gives power 3 at gravity
        // 1.3, and any other value keeps the Inspector settings.
        if (PLAYER_CHEAK_COUNT == 0)
        {
            Jump_POWER = 5;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        if (PLAYER_CHEAK_COUNT == 1)
        {
            Jump_POWER = 3;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 1.3f;



        }

    }

    // Update is called once per frame
    void Update()
    {
        PLAYER_CHEAK_COUNT = PlayerPrefs.GetFloat("PLAYER");

        if (CHEAKE == true)
        {
            // Horizontal velocity is forced to 0 on each of these frames.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, Jump_POWER);
        }
    }

    public void up()
    {
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, Jump_POWER);
    }

    public void CHEAKE_BUTTON_DOWN()
    {
        CHEAKE = true;

    }
    public void CHEAKE_BUTTON_UP()
    {
        CHEAKE = false;

    }
}
