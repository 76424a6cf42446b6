/*
 * Shows PLAYER_01 or PLAYER_02 according to the stored "PLAYER" preference, 0 or 1, at start and
 * every frame after. A missing key reads as 0, and any other value leaves both as they were.
 */
using UnityEngine;

public class PLAYER_CHEAK : MonoBehaviour {

	public float PLAYER_COUNT;
	public GameObject PLAYER_01;
	public GameObject PLAYER_02;

	// Use this for initialization
	void Start () {
	
		PLAYER_COUNT = PlayerPrefs.GetFloat ("PLAYER");

		if(PLAYER_COUNT ==0)
		{
			PLAYER_01.SetActive(true);
			PLAYER_02.SetActive(false);
		}

		if(PLAYER_COUNT ==1)
		{
			PLAYER_01.SetActive(false);
			PLAYER_02.SetActive(true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		PLAYER_COUNT = PlayerPrefs.GetFloat ("PLAYER");
		
		if(PLAYER_COUNT ==0)
		{
			PLAYER_01.SetActive(true);
			PLAYER_02.SetActive(false);
		}
		
		if(PLAYER_COUNT ==1)
		{
			PLAYER_01.SetActive(false);
			PLAYER_02.SetActive(true);
		}
	}
}
