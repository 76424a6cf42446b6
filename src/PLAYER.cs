/*
 * Keeps the player at its starting x while physics moves it vertically, and switches the jump, run
 * and down visuals and the collider size from two state flags. Touching ground resets jumping,
 * JUMP_KEY allows two jumps before landing, and REBRON moves the player to REBORN_POS on the next
 * Update.
 */
using UnityEngine;

public class PLAYER : MonoBehaviour {

	public bool UP;
	public float START_Y;
	public int jump_count;
	public GameObject JUMP;
	public GameObject RUN;
	public GameObject DOWN;

	public bool JUMP_STATE;
	public bool DOWN_STATE;

	public float JUMP_POWER;
	public float HIGHT;
	public float Jump_POWER;
	public float start_x;
	public bool REBORN_CHEAK;
	public float REBORN_TIME;
	public GameObject REBORN_POS;

	
	// Use this for initialization
	void Start () {
		START_Y = gameObject.transform.position.y;
		start_x = gameObject.transform.position.x;
	

	}
	
	// Update is called once per frame
	void Update () 
	{

		gameObject.transform.position = new Vector2 (start_x, gameObject.transform.position.y);

		// If both flags are true, no branch matches and the visuals stay as they were.
		if (JUMP_STATE == true && DOWN_STATE == false) {
			JUMP.SetActive (true);
			RUN.SetActive (false);
			DOWN.SetActive (false);
			
		}

		if (JUMP_STATE == false && DOWN_STATE == false) {
			JUMP.SetActive (false);
			RUN.SetActive (true);
			DOWN.SetActive (false);
			
		}

		if (JUMP_STATE == false && DOWN_STATE == true) {
			gameObject.GetComponent<BoxCollider2D>().size = new Vector2(6,4);
			JUMP.SetActive (false);
			RUN.SetActive (false);
			DOWN.SetActive (true);
			
		}

		if(REBORN_CHEAK == true)
		{
			gameObject.transform.position = REBORN_POS.transform.position;
			REBORN_CHEAK =false;
		}
	}




	void OnCollisionEnter2D (Collision2D other) 
	{
		if (other.gameObject.tag == "GROUND") 
		{
			JUMP_STATE = false;
			jump_count = 0;
	
		}

	}



	public void JUMP_KEY()
	{
		UP = true;
		
		HIGHT = gameObject.transform.position.y +2;
		
		jump_count +=1;
		
		JUMP_STATE = true;
		
		
		
		// Each of the first two presses replaces the velocity with Jump_POWER upward; later
		// presses only raise jump_count until ground contact resets it.
		if (jump_count ==1) 
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, Jump_POWER);
		}
		
		if (jump_count ==2) 
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, Jump_POWER);
		}
			

	}

	public void DOWN_KEY_UP()
	{
		DOWN_STATE =true;

		// In the air this drives the player down at three times jump power; on the ground it
		// shrinks the collider height from 8 to 4.
		if (JUMP_STATE == true) 
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, -3 * Jump_POWER);
		}

		if (JUMP_STATE == false) 
		{
			gameObject.GetComponent<BoxCollider2D>().size = new Vector2(6,4);
		}
	}

	public void DOWN_KEY_DOWN()
	{
		DOWN_STATE =false;
		gameObject.GetComponent<BoxCollider2D>().size = new Vector2(6,8);

	}

	public void REBRON()
	{
		REBORN_CHEAK = true;
	}
}
