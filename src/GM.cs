/*
 * Runs one play session: an HP slider drains over time while the music plays, traps lower it, and
 * items raise it and add to the score. When HP reaches zero, the game-over panel is shown. Each
 * frame it also reads the stage number saved by the menu, loads that stage's stored best, formats
 * the score texts and, once music_end has been called, writes a new best back. Static flags share
 * state with other scripts: Unity_Ads reads NETWORK_CHEAKE and music_end_cheak, its LIFE_COUNT
 * comes back here as ONE_MORE, and its ad callback calls RE_PLAY to continue once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GM : MonoBehaviour
{
    public static bool music_end_cheak;
    public GameObject stop_chang;
    public GameObject START_FADE;
    public GameObject game_over;
    public static float sound_control;
    public Slider HP;
    public bool ATK;
    public float NO_ATK;
    public float amplitude = 0.1f;
    public float duration = 0.5f;
    public GameObject atk_eff;
    public GameObject PLAYER;
    public Text now_count;
    public Text best_count;
    public float get_item;
    public float best_how_much;
    public float stage_number;
    public static bool NETWORK_CHEAKE;
    public static bool HP_END;
    public Text NET_WORK_CONECT;
    public bool ONE_MORE;
    public float player_start_y;


    // Start is called before the first frame update
    void Start()
    {
        // Static fields survive scene loads, so the end flag is cleared on every entry; otherwise
        // a previous run's ended state would stop the drain and ignore traps and items.
        music_end_cheak = false;
        player_start_y = PLAYER.transform.position.y;
        stage_number = PlayerPrefs.GetFloat("select_music_number");
        if(stage_number == 0 || stage_number == 1)
        {
            best_how_much = PlayerPrefs.GetFloat("1_best");
        }
        if(stage_number == 2)
        {
            best_how_much = PlayerPrefs.GetFloat("2_best");
        }
        if (stage_number == 3)
        {
            best_how_much = PlayerPrefs.GetFloat("3_best");
        }
        if (stage_number == 4)
        {
            best_how_much = PlayerPrefs.GetFloat("4_best");
        }
        if (stage_number == 5)
        {
            best_how_much = PlayerPrefs.GetFloat("5_best");
        }
        // Restores normal time in case the scene was left while paused by stop_on.
        Time.timeScale = 1;
        stop_chang.SetActive(false);
        START_FADE.SetActive(true);
        game_over.SetActive(false);
        HP_END = false;
        // Every run and every continue starts at 0.6; with only the 0.045-per-second drain, that
        // lasts about 13 seconds (0.6 / 0.045).
        HP.value = 0.6f;
        Screen.SetResolution(1280, 800, true);
        if (music_cheak.NOW_MUSIC != null)
        {
            music_cheak.NOW_MUSIC.GetComponent<AudioSource>().pitch = 1f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Becomes true once an ad result has come back, meaning the single continue is spent.
        ONE_MORE = Unity_Ads.LIFE_COUNT;

        // These blocks pick the message from connection and continue state; the flag set here
        // gates Unity_Ads.OnBtnUnityAds.
        if (Application.internetReachability == NetworkReachability.NotReachable && ONE_MORE == false && music_end_cheak == false)
        {
            Debug.Log("g");
            NETWORK_CHEAKE = false;
            NET_WORK_CONECT.text = "You can not be followed because it is not connected to WIFI or data";
        }
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            if (ONE_MORE == false && music_end_cheak == false)
            {
                Debug.Log("b");
                NETWORK_CHEAKE = true;
                NET_WORK_CONECT.text = "You can be followed only once if you go to the main score 0 points";
            }
        }
        if(ONE_MORE == true && music_end_cheak == false)
        {
            NET_WORK_CONECT.text = "You can not do it anymore after";
        }
        if (music_end_cheak == true)
        {
            NET_WORK_CONECT.text = string.Empty;
        }
        PLAYER = GameObject.FindWithTag("PLAYER");
        Screen.SetResolution(1280, 800, true);
        // Re-read each frame; stage n uses key "(n+1)_best", e.g. stage 2 reads "3_best", matching
        // the save block further down.
        stage_number = PlayerPrefs.GetFloat("select_music_number");
        if (stage_number == 0)
        {
            best_how_much = PlayerPrefs.GetFloat("1_best");
        }
        if (stage_number == 1)
        {
            best_how_much = PlayerPrefs.GetFloat("2_best");
        }
        if (stage_number == 2)
        {
            best_how_much = PlayerPrefs.GetFloat("3_best");
        }
        if (stage_number == 3)
        {
            best_how_much = PlayerPrefs.GetFloat("4_best");
        }
        if (stage_number == 4)
        {
            best_how_much = PlayerPrefs.GetFloat("5_best");
        }
        // Pads single digits: 7 shows ": 07", 12 shows ": 12".
        if (get_item < 10)
        {
            now_count.text = ": 0" + get_item;
        }
        if (get_item >= 10)
        {
            now_count.text = ": " + get_item;
        }
        if (best_how_much < 10)
        {
            best_count.text = "BEST : 0" + best_how_much;
        }
        if (best_how_much >= 10)
        {
            best_count.text = "BEST : " + best_how_much;
        }
        // While the current run ties or beats the record, the BEST text shows the live score
        // instead.
        if (get_item >= best_how_much)
        {
            best_count.text = "BEST : " + get_item;
        }
        // Exact comparison with 0, so this runs on every frame the slider sits at 0; pitch 0
        // silences the track without stopping it.
        if (HP.value == 0 && ONE_MORE == false)
        {
            HP_END = true;
            game_over.SetActive(true);
            music_cheak.NOW_MUSIC.GetComponent<AudioSource>().pitch = 0f;
            best_count.text = "BEST : " + best_how_much;
           
            
        }
        // With the continue already used, the score is wiped so it cannot be saved as a best.
        if(HP.value == 0 && ONE_MORE == true)
        {
            HP_END = true;
            get_item = 0;
            game_over.SetActive(true);
            music_cheak.NOW_MUSIC.GetComponent<AudioSource>().pitch = 0f;
            best_count.text = "BEST : " + best_how_much;
        }
        // Saves on every frame after the music ends while the score is at least the best, using
        // the same key mapping as the read block above.
        if(music_end_cheak == true)
        {
            if (get_item>= best_how_much)
            {
                best_count.text = "BEST : " + get_item;
                if (stage_number == 0)
                {
                    PlayerPrefs.SetFloat("1_best", get_item);
                }
                if (stage_number == 1)
                {
                    PlayerPrefs.SetFloat("2_best", get_item);
                }
                if (stage_number == 2)
                {
                    PlayerPrefs.SetFloat("3_best", get_item);
                }
                if (stage_number == 3)
                {
                    PlayerPrefs.SetFloat("4_best", get_item);
                }
                if (stage_number == 4)
                {
                    PlayerPrefs.SetFloat("5_best", get_item);
                }
            }
        }
        
        if(music_end_cheak == false)
        {
            // The drain scales with deltaTime, so it halts while paused (timeScale 0) and stops
            // entirely after the music ends.
            HP.value -= Time.deltaTime * 0.045f;
        }
        // NO_ATK counts seconds since the last trap hit; a hit resets it and it wraps back to 0 at
        // 5.
        if(ATK == true)
        {
            NO_ATK = 0;
            ATK = false;
        }
        if(ATK == false)
        {
            NO_ATK += Time.deltaTime;
            if(NO_ATK >= 5)
            {
                NO_ATK = 0;
            }
        }


    }
    public void stop_on()
    {
        // Zero timeScale freezes deltaTime-driven logic, and pitch 0 mutes the track so music and
        // play stay in step on resume.
        Time.timeScale = 0;
        stop_chang.SetActive(true);
        music_cheak.NOW_MUSIC.GetComponent<AudioSource>().pitch = 0f;
    }
    public void stop_off()
    {
        Time.timeScale = 1;
        stop_chang.SetActive(false);
        music_cheak.NOW_MUSIC.GetComponent<AudioSource>().pitch = 1f;
    }
    /// <summary>
    /// Ignored after the music ends; costs 0.07 HP, shakes the camera and parents a hit effect to
    /// the player so it follows them.
    /// </summary>
    public void TOUCH_TRAP()
    {
        if (music_end_cheak == false)
        {
            camera_shake.Instance.Shake(amplitude, duration);
            ATK = true;
            HP.value -= 0.07f;
            GameObject obj = Instantiate(atk_eff, PLAYER.transform.position, PLAYER.transform.rotation);
            obj.transform.parent = PLAYER.transform;
        }
    }
    /// <summary>
    /// Each item adds one point and 0.045 HP, about one second of drain.
    /// </summary>
    public void TOUCH_HP_ITEM()
    {
        if (music_end_cheak == false)
        {
            get_item += 1;
            HP.value += 0.045f;
        }
    }
    public void RESTART()
    {
        Application.LoadLevel("PLQY");
    }
    /// <summary>
    /// MAIN set to 1 tells LOGO_MAIN to open straight on the main menu instead of the logo.
    /// </summary>
    public void GO_MAIN()
    {
        if (HP.value == 0 && ONE_MORE == false)
        {
            get_item = 0;
            best_count.text = "BEST : " + best_how_much;
        }

            PlayerPrefs.SetFloat("MAIN", 1);
        Application.LoadLevel("MAIN_LOGO");
        // Resets time scale because this can be pressed from the pause panel.
        Time.timeScale = 1;
    }
    /// <summary>
    /// Sets the shared flag that stops the drain, traps, items and messages and enables best
    /// saving.
    /// </summary>
    public void music_end()
    {
        music_end_cheak = true;
    }
    public void LEAD()
    {
        
    }
    /// <summary>
    /// Called by Unity_Ads through SendMessage after an ad; restores start height and HP, hides
    /// game over and resumes the music, keeping the current score.
    /// </summary>
    public void RE_PLAY()
    {
        PLAYER.transform.position = new Vector2(PLAYER.transform.position.x, player_start_y);
        HP.value = 0.6f;
        HP_END = false;
        game_over.SetActive(false);
        music_cheak.NOW_MUSIC.GetComponent<AudioSource>().pitch = 1f;
    }
}
