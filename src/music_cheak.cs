/*
 * Plays one of four background music objects, chosen by the saved MUSIC value, at a volume taken
 * from the saved SOUND value. Start and every Update re-read both settings, activate the chosen
 * object and deactivate the other three. They also point bg and the static NOW_MUSIC at the chosen
 * object, so a setting changed elsewhere takes effect on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class music_cheak : MonoBehaviour
{
    /// <summary>
    /// This is assigned only when MUSIC is 0 to 3; otherwise it keeps whatever the Inspector set.
    /// </summary>
    public AudioSource bg;

    public float music_cheake_number;
    public float sound_power;

    /// <summary>
    /// Static, so it is shared by every instance and can be read from other scripts without a
    /// reference.
    /// </summary>
    public static GameObject NOW_MUSIC;

    public GameObject music_01;
    public GameObject music_02;
    public GameObject music_03;
    public GameObject music_04;


    // Use this for initialization
    void Start()
    {
        // Missing keys read as 0, so with nothing saved the first track is chosen and Update sets
        // the volume to 0.
        music_cheake_number = PlayerPrefs.GetFloat("MUSIC");
        sound_power = PlayerPrefs.GetFloat("SOUND");

        // These are exact float comparisons: a value such as 1.5 or 4 matches no branch and leaves
        // the active objects and bg as they were.
        if (music_cheake_number == 0)
        {
            NOW_MUSIC = music_01;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(true);
            music_02.SetActive(false);
            music_03.SetActive(false);
            music_04.SetActive(false);
        }

        if (music_cheake_number == 1)
        {
            NOW_MUSIC = music_02;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(false);
            music_02.SetActive(true);
            music_03.SetActive(false);
            music_04.SetActive(false);
        }

        if (music_cheake_number == 2)
        {
            NOW_MUSIC = music_03;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(false);
            music_02.SetActive(false);
            music_03.SetActive(true);
            music_04.SetActive(false);
        }

        if (music_cheake_number == 3)
        {
            NOW_MUSIC = music_04;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(false);
            music_02.SetActive(false);
            music_03.SetActive(false);
            music_04.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        music_cheake_number = PlayerPrefs.GetFloat("MUSIC");
        sound_power = PlayerPrefs.GetFloat("SOUND");

        // Volume is applied before the selection below, so it goes to the source chosen on the
        // previous frame or in Start. After a switch, the new source gets the volume one frame
        // later.
        bg.volume = sound_power;

        if (music_cheake_number == 0)
        {
            NOW_MUSIC = music_01;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(true);
            music_02.SetActive(false);
            music_03.SetActive(false);
            music_04.SetActive(false);
        }

        if (music_cheake_number == 1)
        {
            NOW_MUSIC = music_02;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(false);
            music_02.SetActive(true);
            music_03.SetActive(false);
            music_04.SetActive(false);
        }

        if (music_cheake_number == 2)
        {
            NOW_MUSIC = music_03;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(false);
            music_02.SetActive(false);
            music_03.SetActive(true);
            music_04.SetActive(false);
        }

        if (music_cheake_number == 3)
        {
            NOW_MUSIC = music_04;
            bg = NOW_MUSIC.transform.GetComponent<AudioSource>();
            music_01.SetActive(false);
            music_02.SetActive(false);
            music_03.SetActive(false);
            music_04.SetActive(true);
        }
    }
}
