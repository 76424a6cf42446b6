using UnityEngine;

public class SCREEN_TOUCH_EFF : MonoBehaviour
{
	public GameObject TOUCH_EFF;
	public int TOUCH_COUNT;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		TOUCH_COUNT = 0;

		// The loop ends with TOUCH_COUNT equal to Input.touchCount.
		while(TOUCH_COUNT <  Input.touchCount)
		{
		TOUCH_COUNT +=1;
		}

		if (TOUCH_COUNT >= 1) {

			// One effect per frame at the newest touch while it is held, at the world point under
			// the touch's screen pixels.
			Instantiate (TOUCH_EFF, (Vector2)Camera.main.ScreenToWorldPoint (Input.GetTouch (TOUCH_COUNT - 1).position), TOUCH_EFF.transform.rotation);


		}


	}
}
