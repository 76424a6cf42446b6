using UnityEngine;

public class TIME_DESTROY : MonoBehaviour {

	public float END;
	public float START;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {

		START +=Time.deltaTime;

		// Counts scaled time, so the countdown halts while timeScale is 0.
		if(START >=END)
		{
			Destroy(gameObject);
		}

		}
}
