/*
 * Runs the track-select menu and, once a track is chosen, builds the level by spawning ground,
 * node and trap prefabs under this object while sliding it left in time with the chosen
 * AudioSource. Time.timeScale stays 0 until a SELECT_n method picks a track, sets timeScale to 1
 * and stores the choice in a static field that outlives this instance. Each frame samples the
 * spectrum, and about once per beat the magnitude of bin 10 decides what to spawn.
 */
using UnityEngine;

public class MUSIC_GM : MonoBehaviour {

	public float fStartXPos;
	public float debugTime;
	public float bg_bpm;
	public float MUSIC_COUNT;
	public float COUNT;
	public int INT_COUNT;
	public int A;
	public bool A_CHEAK;
	public int B;
	public bool B_CHEAK;

	public GameObject GROUND;
	public int GROUND_CHEAK;

	public GameObject NOD_OBJECT;
	public GameObject NOD_01_POS;
	public GameObject NOD_02_POS;
	public GameObject NOD_03_POS;
	public GameObject NOD_04_POS;
	public int A_PART;

	public float[] HZ;
	public int G;
	public int next_trap;
	public GameObject TRAP_01;
	public GameObject TRAP_01_POS;
	public GameObject TRAP_02;
	public GameObject TRAP_02_POS;
	public GameObject TRAP_03;
	public GameObject TRAP_03_POS;
	public GameObject TRAP_04;
	public GameObject TRAP_04_POS;

	public GameObject GROUND_OBJECT;
	public GameObject GROUND_POS;

	public GameObject SELECT_MUSIC;
	public bool SELECT_MUSIC_CHANG;
	public static int SELECT_MUSIC_COUNT;
	public GameObject START_EFF;

	public GameObject SELECT_01;
	public GameObject SELECT_02;
	public GameObject SELECT_03;
	public GameObject SELECT_04;

	public int no_ground_count;
	public float test;
	public int music_power;


	public AudioSource bgm;
	public AudioListener L;
	public int frequency;
	public float sczil = -1;
	public float[] gizun = new float[1024];
	public FFTWindow fftWindow;

	// Use this for initialization
	void Start () {
		SELECT_01.SetActive (false);
		SELECT_02.SetActive (false);
		SELECT_03.SetActive (false);
		SELECT_04.SetActive (false);
		Time.timeScale = 0;
		SELECT_MUSIC.SetActive (true);
		SELECT_MUSIC_CHANG = true;
		// A track chosen before a reload is chosen again, which skips the menu.
		if (SELECT_MUSIC_COUNT != 0) gameObject.SendMessage ("SELECT_" + SELECT_MUSIC_COUNT);

		// Recorded after any re-selection above; the scroll in Update is measured from this x.
		fStartXPos = transform.position.x;
	
	}
	
	// Update is called once per frame
	void Update () {



		// While no track is chosen, the menu and a zero timeScale are forced again every frame.
		if (SELECT_MUSIC_COUNT == 0) {
			SELECT_01.SetActive (false);
			SELECT_02.SetActive (false);
			SELECT_03.SetActive (false);
			SELECT_04.SetActive (false);
			Time.timeScale = 0;
			SELECT_MUSIC.SetActive (true);
			
			
		}

		if (SELECT_MUSIC_COUNT != 0) {

			bgm.GetSpectrumData (gizun, 0, fftWindow);



			if(SELECT_MUSIC_COUNT ==1)
			{
				SELECT_01.SetActive (true);
				SELECT_02.SetActive (false);
				SELECT_03.SetActive (false);
				SELECT_04.SetActive (false);

			}
			
			if(SELECT_MUSIC_COUNT ==2)
			{
				SELECT_01.SetActive (false);
				SELECT_02.SetActive (true);
				SELECT_03.SetActive (false);
				SELECT_04.SetActive (false);

			}
			
			if(SELECT_MUSIC_COUNT ==3)
			{
				SELECT_01.SetActive (false);
				SELECT_02.SetActive (false);
				SELECT_03.SetActive (true);
				SELECT_04.SetActive (false);

			}

			if(SELECT_MUSIC_COUNT ==4)
			{
				SELECT_01.SetActive (false);
				SELECT_02.SetActive (false);
				SELECT_03.SetActive (false);
				SELECT_04.SetActive (true);

			}

		}





		
		// Integer Random.Range excludes its upper bound, so this gives 1 to 4.
		A_PART =Random.Range(1, 5);
		
		// Bin 10 scaled by 100 and truncated for music_power; the spawn bands below test the
		// unscaled bin instead.
		test = (gizun [10] * 100);

		music_power = (int)test;
		
		debugTime = bgm.time;
		
		G = ((int) bgm.time);
		
		
		bgm.GetOutputData (HZ, 0);
		
		float beats_per_second = bg_bpm / 60;

		float units_per_beat = 5f;
		
		float scroll_speed = beats_per_second * units_per_beat;
		
		// Slides left at five units per beat from fStartXPos; e.g. at 120 bpm and 4 s the object
		// is 40 units left of where it began.
		float scroll_x = fStartXPos - debugTime * scroll_speed;
		
		transform.position = new Vector3 (scroll_x, transform.position.y, transform.position.z);


		MUSIC_COUNT =((int) debugTime);

		// scroll_speed / units_per_beat is beats per second, so COUNT counts beats, and it does
		// not grow while timeScale is 0.
		COUNT += Time.deltaTime * scroll_speed/units_per_beat;
		INT_COUNT = ((int)COUNT);

		// The two flags let each branch run once per change of parity. COUNT rises from 0 (even)
		// to 1 (odd), then the odd branch spawns and resets COUNT to 0, and the even branch
		// re-arms it. Spawning therefore happens about once per beat, which is every 0.5 s at 120
		// bpm.
		if (INT_COUNT % 2 == 0 && A_CHEAK == false) {
			A_CHEAK = true;
			B_CHEAK = false;
			A += 1;	
		}


		if (INT_COUNT % 2 == 1 && B_CHEAK == false) {
			B_CHEAK = true;
			A_CHEAK = false;
			COUNT = 0;

			if(INT_COUNT % 2 ==1){
				B +=1;

				// Bands on the raw magnitude of bin 10: up to 0.01 spawns only ground. Up to 0.05,
				// 0.09 and 0.11 spawns ground plus NODE_01, 02 or 03, with a trap of the same
				// number when Random.Range(1, 3) gives 1. Up to 0.12 spawns NODE_04 with
				// conditional ground, and above that NODE_04 with ground on a roll of 2. A
				// magnitude of exactly 0 spawns nothing.
				if (gizun [10] > 0 && gizun [10] <= 0.010f) 
				{

					DESTROY_GROUND ();

			}

				if (gizun [10] > 0.010f && gizun [10] <= 0.050f) 
				{
					

					DESTROY_GROUND ();
					NODE_01();
					next_trap =Random.Range(1, 3);
					
					if(next_trap ==1)
					{
						TRAP_01_ON();
					}
						}

					if (gizun [10] > 0.050f && gizun [10] <= 0.090f) 
					{
						

						DESTROY_GROUND ();
						NODE_02();
						next_trap =Random.Range(1, 3);
						
						if(next_trap ==1)
						{
							TRAP_02_ON();
						}
				}

						if (gizun [10] > 0.090f && gizun [10] <= 0.110f ) 
						{
							

							DESTROY_GROUND ();
							NODE_03();
							next_trap =Random.Range(1, 3);
							
							if(next_trap ==1)
							{
								TRAP_03_ON();
							}
						}

							if (gizun [10] > 0.110f && gizun [10] <= 0.120f ) 
							{
								int ground_roll = Random.Range(1, 3);
								
								if(ground_roll ==1)
								{
									NODE_04();
									DESTROY_GROUND ();
								}
								
								if(ground_roll ==2)
								{
									NODE_04();
									// On a roll of 2, ground is placed only on every second such beat.
									no_ground_count +=1;
									
									if(no_ground_count ==2)
									{
										no_ground_count =0;
										DESTROY_GROUND ();
									}
								}
								
				
			}
			
			if (gizun [10] > 0.120f) 
			{
				NODE_04();
				int ground_roll = Random.Range(1, 3);
				
				if(ground_roll ==2)
				{
					DESTROY_GROUND ();
				}

			}

				}
			}
	
	}

	/// <summary>
	/// Ground, node and trap spawns are all parented to this object so that they scroll with it,
	/// and each takes the pose of its marker object at spawn time.
	/// </summary>
	public void DESTROY_GROUND()
	{
		GameObject ground = Instantiate (GROUND_OBJECT, GROUND_POS.transform.position, GROUND_POS.transform.rotation);
		ground.transform.parent = gameObject.transform;
		
	}

	public void NODE_01()
	{
		GameObject node = Instantiate (NOD_OBJECT, NOD_01_POS.transform.position, NOD_01_POS.transform.rotation);
		node.transform.parent = gameObject.transform;
		
	}

	public void NODE_02()
	{
		GameObject node = Instantiate (NOD_OBJECT, NOD_02_POS.transform.position, NOD_02_POS.transform.rotation);
		node.transform.parent = gameObject.transform;
		
	}

	public void NODE_03()
	{
		GameObject node = Instantiate (NOD_OBJECT, NOD_03_POS.transform.position, NOD_03_POS.transform.rotation);
		node.transform.parent = gameObject.transform;
		
	}

	public void NODE_04()
	{
		GameObject node = Instantiate (NOD_OBJECT, NOD_04_POS.transform.position, NOD_04_POS.transform.rotation);
		node.transform.parent = gameObject.transform;
		
	}

	public void TRAP_01_ON()
	{
		GameObject trap = Instantiate (TRAP_01, TRAP_01_POS.transform.position, TRAP_01_POS.transform.rotation);
		trap.transform.parent = gameObject.transform;
		

	}

	public void TRAP_02_ON()
	{
		GameObject trap = Instantiate (TRAP_02, TRAP_02_POS.transform.position, TRAP_02_POS.transform.rotation);
		trap.transform.parent = gameObject.transform;
		
	}

	public void TRAP_03_ON()
	{
		GameObject trap = Instantiate (TRAP_03, TRAP_03_POS.transform.position, TRAP_03_POS.transform.rotation);
		trap.transform.parent = gameObject.transform;
		
		
	}

	public void TRAP_04_ON()
	{
		GameObject trap = Instantiate (TRAP_04, TRAP_04_POS.transform.position, TRAP_04_POS.transform.rotation);
		trap.transform.parent = gameObject.transform;
		
		
	}

	/// <summary>
	/// Clears SELECT_MUSIC_CHANG only when a track has already been chosen.
	/// </summary>
	public void GAME_START ()
	{
		if (SELECT_MUSIC_COUNT != 0) {
			SELECT_MUSIC_CHANG = false;
		}

		}

	/// <summary>
	/// Each SELECT_n resumes time, hides the menu, stores n and takes bgm from SELECT_0n. Update
	/// then activates that object on the next frame and deactivates the other three. Start reaches
	/// these methods by name through SendMessage.
	/// </summary>
	public void SELECT_1 ()
	{
		Time.timeScale = 1;
		SELECT_MUSIC.SetActive (false);
		SELECT_MUSIC_COUNT = 1;
		bgm = SELECT_01.GetComponent<AudioSource> ();
	}

	public void SELECT_2 ()
	{
		Time.timeScale = 1;
		SELECT_MUSIC.SetActive (false);
		SELECT_MUSIC_COUNT = 2;
		bgm = SELECT_02.GetComponent<AudioSource> ();
	}

	public void SELECT_3 ()
	{
		Time.timeScale = 1;
		SELECT_MUSIC.SetActive (false);
		SELECT_MUSIC_COUNT = 3;
		bgm = SELECT_03.GetComponent<AudioSource> ();
	}

	public void SELECT_4 ()
	{
		Time.timeScale = 1;
		SELECT_MUSIC.SetActive (false);
		SELECT_MUSIC_COUNT = 4;
		bgm = SELECT_04.GetComponent<AudioSource> ();
	}

	}
