using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DOWN_LOAD_END : MonoBehaviour
{
    public float START_TIME=0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        START_TIME += Time.deltaTime;
        // MAIN is set to 0 so LOGO_MAIN opens on the logo rather than the menu. This runs every
        // frame from three seconds on, until the scene changes.
        if(START_TIME >= 3)
        {
            PlayerPrefs.SetFloat("MAIN", 0);
            Application.LoadLevel("MAIN_LOGO");
        }
    }
}
