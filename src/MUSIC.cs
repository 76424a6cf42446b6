/*
 * Reads the spectrum of the track that is playing each frame and spawns obstacle prefabs. The kind
 * of obstacle depends on how loud one low-frequency bin is compared with the loudest level seen so
 * far. Update also slides this object right in step with playback time, drives a progress
 * scrollbar, spawns a fade once near the end and signals the object named GM when the clip
 * finishes. A 0.2 second timer re-arms TRAP_ON and each spawn disarms it, so spawns are at least
 * that far apart. The stored "PLAYER" preference picks which of two prefab sets is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSIC : MonoBehaviour {

	public static int item_color_r;
	public static int item_color_g;
	public static int item_color_b;

	public GameObject end_fade;
	public bool end;
	public Scrollbar MAP;
	/// <summary>
	/// Spectrum buffer for GetSpectrumData; its 1024 length is a power of two, which that call
	/// requires.
	/// </summary>
	public float[] gizun = new float[1024];
	public float[] HZ;
	public FFTWindow fftWindow;
	public float test;
	public int G;
	public float bg_bpm;
	/// <summary>
	/// Running maximum of test. It starts at 0, so no trap band below can match until a positive
	/// level has been seen.
	/// </summary>
	public float best;
	/// <summary>
	/// Running minimum of test; Start raises it to 1, so it only records levels below 1.
	/// </summary>
	public float lose = 0.1f;
	public float debugTime;
	public float TIME_COUNT;
	public bool TRAP_ON;

	public AudioClip ONE;
	public GameObject TRAP_FOLDER;
	public GameObject TRAP_01;
	public GameObject TRAP_02;
	public GameObject TRAP_03;
	public GameObject TRAP_04;
	public GameObject TRAP_05;
	public GameObject TRAP_06;
	public GameObject TRAP_07;

	public GameObject TRAP_01_2;
	public GameObject TRAP_02_2;
	public GameObject TRAP_03_2;
	public GameObject TRAP_04_2;
	public GameObject TRAP_05_2;
	public GameObject TRAP_06_2;
	public GameObject TRAP_07_2;

	public float MUSIC_FULL_TIME;

	public GameObject end_page;
	public GameObject hp_item;
	public bool END_HP;
	public bool MUSIC_CHEAKE;

	public float HIGHT_MUZE;
	public float LOW_MUZE;

	public float player_count;

	// Use this for initialization
	void Start () {

		lose = 1;
	
	}
	
	// Update is called once per frame
	void Update () {

		player_count = PlayerPrefs.GetFloat("PLAYER");

		END_HP = GM.HP_END;


		// This compares against the test value left from the previous frame, because the new one
		// is computed further down. A frame that sets a new maximum therefore has test >= best,
		// falls into no trap band below and leaves TRAP_ON set for the next frame.
		if (best <= test) 
		{
			best = test;
				
		}

		if (lose >= test) {

			lose = test;

		}

		// The source and its clip are fetched from music_cheak.NOW_MUSIC every frame, so a track
		// change there is picked up on the next frame.
		AudioSource sound = music_cheak.NOW_MUSIC.GetComponent<AudioSource> ();
		ONE = music_cheak.NOW_MUSIC.GetComponent<AudioSource> ().clip;

		sound.GetSpectrumData (gizun,0, fftWindow);

		MUSIC_FULL_TIME = ONE.length;


		// Magnitude of the second-lowest frequency bin of channel 0, scaled by 100; e.g. a
		// magnitude of 0.12 gives 12.
		test = (gizun [1] * 100);



		debugTime = sound.time;

		sound.GetOutputData(HZ,G);

		// Playback fraction for the scrollbar, 0 at the start and 1 at the clip's end; e.g. 30 s
		// into a 120 s clip gives 0.25.
		MAP.value = sound.time / ONE.length;

		// Moves this object right at five units per beat of bg_bpm, starting from x = 0 at time 0.
		// For example, 120 bpm is 2 beats/s, which gives 10 units/s, so at 3 s x is 30; y and z
		// are kept.
		float beats_per_second = bg_bpm/60;

		float units_per_beat = 5f;
		
		float scroll_speed = beats_per_second * units_per_beat;
		
		float scroll_x = debugTime * scroll_speed;
		
		transform.position = new Vector3 (scroll_x, transform.position.y, transform.position.z);


		// Re-arms spawning after 0.2 s of scaled time. The counter only runs while spawning is
		// disarmed and the HP end has not been reached, and it restarts from 0 each time.
		if (TRAP_ON == false && END_HP == false ) 
		{
			TIME_COUNT += Time.deltaTime;
			if(TIME_COUNT >=0.2f)
			{
				TIME_COUNT = 0;
				TRAP_ON =true;
					
			}

		}



		// This is true on every frame within the last 0.1 s of the clip, so the end page and the
		// music_end message can repeat over several frames.
		if (ONE.length - sound.time >= 0 && ONE.length - sound.time <=0.1f && END_HP ==false  ) {

			end_page.SetActive(true);

			GameObject.Find("GM").SendMessage("music_end");
		}

		// The end flag makes the fade spawn only once, and it also stops the hp_item spawns below
		// for the rest of the track.
		if (ONE.length - sound.time <= 2.5f && end == false && END_HP== false) {
			
			GameObject fade = Instantiate (end_fade, end_fade.transform.position, end_fade.transform.rotation);
			fade.transform.parent = GameObject.Find ("GM").transform;
			end =true;
		}
	

		if (TRAP_ON == true && END_HP == false) {


			// Seven bands split the range from 0 up to best at best/9.5, /8, /5, /4, /3 and /2.
			// They are disjoint, so at most one fires per frame even without else. With best = 40
			// the cuts are about 4.21, 5, 8, 10, 13.33 and 20, and test = 12 lands in the fifth
			// band, spawning TRAP_05 with its item 3 units up. A player_count other than 0 or 1
			// spawns nothing and leaves TRAP_ON set.
			if(player_count == 0)
			{
				if (test >= 0 && test < best/9.5f) 
			 	  {
				
					// The trap keeps its prefab's own position and rotation and is then parented
					// under TRAP_FOLDER.
					GameObject TRAP_01_ON = Instantiate (TRAP_01, TRAP_01.transform.position, TRAP_01.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);

						// The item is parented first and then placed in world space relative to
						// its trap. Its y offset goes from 2 below in the first band, through 0
						// and then 1 up, to 5 above in the seventh band. Assigning a Vector2 sets
						// z to 0.
						hp_items.transform.parent = TRAP_01_ON.transform;

						hp_items.transform.position = new Vector2(TRAP_01_ON.transform.position.x ,TRAP_01_ON.transform.position.y -2);
					}
					TRAP_01_ON.transform.parent = TRAP_FOLDER.transform;
					
					TRAP_ON =false;

						
				    }
				if (test >= best /9.5f && test < best/8) 
				  {
					
					GameObject TRAP_02_ON = Instantiate (TRAP_02, TRAP_02.transform.position, TRAP_02.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_02_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_02_ON.transform.position.x ,TRAP_02_ON.transform.position.y);
					}
					TRAP_02_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;

				   }
				if (test >= best / 8 && test < best/5) 
			 	 {
					
					GameObject TRAP_03_ON = Instantiate (TRAP_03, TRAP_03.transform.position, TRAP_03.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_03_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_03_ON.transform.position.x ,TRAP_03_ON.transform.position.y + 1);
					}
					TRAP_03_ON.transform.parent = TRAP_FOLDER.transform;
					
					TRAP_ON =false;
				
				   }
				if (test >= best / 5 && test < best/4) 
				  {
					GameObject TRAP_04_ON = Instantiate (TRAP_04, TRAP_04.transform.position, TRAP_04.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_04_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_04_ON.transform.position.x ,TRAP_04_ON.transform.position.y + 2);
					}
					TRAP_04_ON.transform.parent = TRAP_FOLDER.transform;
					
					TRAP_ON =false;

				   }
				if (test >= best / 4 && test < best/3) 
				  {
					GameObject TRAP_05_ON = Instantiate (TRAP_05, TRAP_05.transform.position, TRAP_05.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_05_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_05_ON.transform.position.x ,TRAP_05_ON.transform.position.y + 3);
					}
					TRAP_05_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;

				   }

				if (test >= best / 3 && test < best/2) 
				  {

					GameObject TRAP_06_ON = Instantiate (TRAP_06, TRAP_06.transform.position, TRAP_06.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_06_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_06_ON.transform.position.x ,TRAP_06_ON.transform.position.y + 4);
					}
					TRAP_06_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;

				}

				if(test >= best / 2 && test < best)
				  {
					GameObject TRAP_07_ON = Instantiate (TRAP_07, TRAP_07.transform.position, TRAP_07.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_07_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_07_ON.transform.position.x ,TRAP_07_ON.transform.position.y + 5);
					}
					TRAP_07_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
				  }
					
			}

			// Same bands and item offsets as the block above, but spawning the _2 prefabs.
			if(player_count ==1)
			{

				if (test >= 0 && test < best/9.5f) 
				{
					
					GameObject TRAP_01_ON = Instantiate (TRAP_01_2, TRAP_01_2.transform.position, TRAP_01_2.transform.rotation);
					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_01_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_01_ON.transform.position.x ,TRAP_01_ON.transform.position.y -2);
					}
					TRAP_01_ON.transform.parent = TRAP_FOLDER.transform;
					
					TRAP_ON =false;
					
					
				}
				if (test >= best /9.5f && test < best/8) 
				{
					
					GameObject TRAP_02_ON = Instantiate (TRAP_02_2, TRAP_02_2.transform.position, TRAP_02_2.transform.rotation);
					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_02_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_02_ON.transform.position.x ,TRAP_02_ON.transform.position.y);
					}
					TRAP_02_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
					
				}
				if (test >= best / 8 && test < best/5) 
				{
					
					GameObject TRAP_03_ON = Instantiate (TRAP_03_2, TRAP_03_2.transform.position, TRAP_03_2.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_03_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_03_ON.transform.position.x ,TRAP_03_ON.transform.position.y + 1);
					}
					TRAP_03_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
					
				}
				if (test >= best / 5 && test < best/4) 
				{
					GameObject TRAP_04_ON = Instantiate (TRAP_04_2, TRAP_04_2.transform.position, TRAP_04_2.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_04_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_04_ON.transform.position.x ,TRAP_04_ON.transform.position.y + 2);
					}
					TRAP_04_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
					
				}
				if (test >= best / 4 && test < best/3) 
				{
					GameObject TRAP_05_ON = Instantiate (TRAP_05_2, TRAP_05_2.transform.position, TRAP_05_2.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_05_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_05_ON.transform.position.x ,TRAP_05_ON.transform.position.y + 3);
					}
					TRAP_05_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
					
				}
				
				if (test >= best / 3 && test < best/2) 
				{
					
					GameObject TRAP_06_ON = Instantiate (TRAP_06_2, TRAP_06_2.transform.position, TRAP_06_2.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_06_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_06_ON.transform.position.x ,TRAP_06_ON.transform.position.y + 4);
					}
					TRAP_06_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
					
				}
				
				if(test >= best / 2 && test < best)
				{
					GameObject TRAP_07_ON = Instantiate (TRAP_07_2, TRAP_07_2.transform.position, TRAP_07_2.transform.rotation);

					if(end ==false)
					{
						GameObject hp_items = Instantiate(hp_item,hp_item.transform.position,hp_item.transform.rotation);
						
						hp_items.transform.parent = TRAP_07_ON.transform;
						
						hp_items.transform.position = new Vector2(TRAP_07_ON.transform.position.x ,TRAP_07_ON.transform.position.y + 5);
					}
					TRAP_07_ON.transform.parent = TRAP_FOLDER.transform;
					TRAP_ON =false;
				}
				
			

			}
		}

	}
}
