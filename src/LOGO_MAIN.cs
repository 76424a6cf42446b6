/*
 * Drives the title and main menu: it loads saved settings into the colour and sound scrollbars,
 * switches between the logo and menu views, cycles the music and player choices, and starts the
 * game scene. Every frame it writes its settings to PlayerPrefs, where GM reads
 * select_music_number and ITEM_COLOR reads the colour, and then takes new values from the
 * scrollbars. Button handlers only bump counters; Update wraps them back into range on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LOGO_MAIN : MonoBehaviour
{
    public static int HOW_TO_PLAY_RAN;
    public float SOUND_POWER;
    public Scrollbar SOUND;
    public float R_NUMBER;
    public float G_NUMBER;
    public float B_NUMBER;
    public Scrollbar R;
    public Scrollbar G;
    public Scrollbar B;
    public float PLAY_MAIN = 0;
    public bool MAIN_CHEAK = false;
    public GameObject CANVAS_LOGO;
    public GameObject LOGO;
    public GameObject CANVAS_MAIN;
    public GameObject MAIN;
    public float MUSIC_COUNT = 0;
    public float PLAYER_COUNT = 0;
    public GameObject MUSIC_ANI;
    public Text MUSIC_NAME;
    public float stage_number;
    public GameObject how;
    public float HOW_TO_PLAY_CHEAKE;
    public Text HOW_TO_PLAY_TEXT;
    public GameObject HOW_TO_PLAY;
    public GameObject FADE_IN_OUT;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Range excludes the upper bound, so this gives 1, 2 or 3 for HOW.
        HOW_TO_PLAY_RAN = UnityEngine.Random.Range(1, 4);
        HOW_TO_PLAY.SetActive(false);
        how.SetActive(false);
        HOW_TO_PLAY_CHEAKE = PlayerPrefs.GetFloat("HOW_TO_PLAY");
        SOUND_POWER = PlayerPrefs.GetFloat("SOUND");
        MUSIC_COUNT = PlayerPrefs.GetFloat("MUSIC");
        PLAYER_COUNT = PlayerPrefs.GetFloat("PLAYER");
        PLAY_MAIN = PlayerPrefs.GetFloat("MAIN");
        stage_number = PlayerPrefs.GetFloat("select_music_number");
        R_NUMBER = PlayerPrefs.GetFloat("R");
        G_NUMBER = PlayerPrefs.GetFloat("G");
        B_NUMBER = PlayerPrefs.GetFloat("B");
        R.value = R_NUMBER;
        G.value = G_NUMBER;
        B.value = B_NUMBER;
        SOUND.value = SOUND_POWER;
        if (PLAY_MAIN == 0)
        {
            
            MAIN_CHEAK = false;
        }
        // GM.GO_MAIN saves MAIN as 1; it is consumed here and reset to 0 so a later launch shows
        // the logo again.
        if (PLAY_MAIN == 1)
        {
            MAIN_CHEAK = true;
            PLAY_MAIN = 0;
            PlayerPrefs.SetFloat("MAIN", PLAY_MAIN);
        }
        

    }

    // Update is called once per frame
    void Update()
    {
        Screen.SetResolution(1280, 800, true);
        // Prefs are written before the scrollbars are read, so a slider change reaches PlayerPrefs
        // one frame later.
        PlayerPrefs.SetFloat("HOW_TO_PLAY", HOW_TO_PLAY_CHEAKE);
        PlayerPrefs.SetFloat("MUSIC", MUSIC_COUNT);
        PlayerPrefs.SetFloat("PLAYER", PLAYER_COUNT);
        // The menu's music index doubles as the stage number GM uses to pick its best-score key.
        PlayerPrefs.SetFloat("select_music_number", MUSIC_COUNT);
        PlayerPrefs.SetFloat("R", R_NUMBER);
        PlayerPrefs.SetFloat("G", G_NUMBER);
        PlayerPrefs.SetFloat("B", B_NUMBER);
        PlayerPrefs.SetFloat("SOUND", SOUND_POWER);
        R_NUMBER = R.value;
        G_NUMBER = G.value;
        B_NUMBER = B.value;
        SOUND_POWER = SOUND.value;
        // 0 means the tutorial is shown first; pressing the toggle at 1 gives 2, which wraps to 0
        // below, and the label updates on the next frame.
        if (HOW_TO_PLAY_CHEAKE == 0)
        {
            HOW_TO_PLAY_TEXT.text = "ON";
        }
        if (HOW_TO_PLAY_CHEAKE == 1)
        {
            HOW_TO_PLAY_TEXT.text = "OFF";
        }
        if (HOW_TO_PLAY_CHEAKE == 2)
        {
            HOW_TO_PLAY_CHEAKE = 0;
        }
        // Keeps the music index in 0..3: stepping back from 0 lands on 3, and stepping forward
        // from 3 lands on 0.
        if (MUSIC_COUNT == -1)
        {
            MUSIC_COUNT = 3;
        }
        if (MUSIC_COUNT == 4)
        {
            MUSIC_COUNT = 0;
        }
        // The player choice alternates between 0 and 1.
        if (PLAYER_COUNT == 2)
        {
            PLAYER_COUNT = 0;
        }
        if (MAIN_CHEAK)
        {
            CANVAS_LOGO.SetActive(false);
            LOGO.SetActive(false);
            CANVAS_MAIN.SetActive(true);
            MAIN.SetActive(true);
        }
        if (!MAIN_CHEAK)
        {
            CANVAS_LOGO.SetActive(true);
            LOGO.SetActive(true);
            CANVAS_MAIN.SetActive(false);
            MAIN.SetActive(false);
        }
        // Indices 0 and 3 show the same title.
        if (MUSIC_COUNT == 0)
        {
            MUSIC_NAME.text = "Deadly Skirmish";
        }
        if (MUSIC_COUNT == 1)
        {
            MUSIC_NAME.text = "Eternal bliss piano";
        }
        if (MUSIC_COUNT == 2)
        {
            MUSIC_NAME.text = "Hell's battle 2";
        }
        if (MUSIC_COUNT == 3)
        {
            MUSIC_NAME.text = "Deadly Skirmish";
        }


    }
    public void GO_TO_MAIN()
    {
        MAIN_CHEAK = true;
    }
    public void GO_GAME_START()
    {
       
        Application.LoadLevel("PLQY");
    }
    /// <summary>
    /// The index may briefly be out of range here until Update wraps it.
    /// </summary>
    public void NEXT_SELECT_MUSIC_DOWN()
    {
        
        MUSIC_ANI.SetActive(false);
            MUSIC_COUNT += 1;
        
            
    }
    public void BACK_SELECT_MUSIC_DOWN()
    {
        
        MUSIC_ANI.SetActive(false);
        MUSIC_COUNT -= 1;

    }
    public void SELECT_MUSIC_UP()
    {
        
        MUSIC_ANI.SetActive(true);
    }
    /// <summary>
    /// Turning the fade object off and then on restarts it on every press.
    /// </summary>
    public void SELECT_PLAYER()
    {
        FADE_IN_OUT.SetActive(false);
        FADE_IN_OUT.SetActive(true);
        PLAYER_COUNT += 1;
    }
    public void drag_on()
    {
        how.SetActive(true);
    }
    public void drag_off()
    {
        how.SetActive(false);
    }
    public void HOW_TO_PLAY_ON_OFF()
    {
        HOW_TO_PLAY_CHEAKE += 1;

    }
    /// <summary>
    /// 0 opens the tutorial panel, and 1 loads the game scene directly.
    /// </summary>
    public void HOW_TO_PLAY_OR_PLAY()
    {
        if(HOW_TO_PLAY_CHEAKE == 0)
        {
           
            HOW_TO_PLAY.SetActive(true);
        }
        if (HOW_TO_PLAY_CHEAKE == 1)
        {
            HOW_TO_PLAY.SetActive(false);
            Application.LoadLevel("PLQY");
        }
    }
    /// <summary>
    /// Clears the stored bests for stages 0 to 3, the four the music index can select.
    /// </summary>
    public void RESET()
    {
        PlayerPrefs.SetFloat("1_best", 0);
        PlayerPrefs.SetFloat("2_best", 0);
        PlayerPrefs.SetFloat("3_best", 0);
        PlayerPrefs.SetFloat("4_best", 0);
    }
}
