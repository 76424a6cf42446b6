using UnityEngine;

public class PLAYER_X_GIJUN : MonoBehaviour {
	
	public GameObject HAND;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Follows only the x position of HAND and keeps its own height.
		gameObject.transform.position = new Vector2 (HAND.transform.position.x, gameObject.transform.position.y);
		
	}
}
