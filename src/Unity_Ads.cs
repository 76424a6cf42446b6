/*
 * Offers one rewarded-ad continue per scene: the button shows an ad only while GM reports a
 * connection, the music is still playing and no continue has been used.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Unity_Ads : MonoBehaviour
{
    public Button _BtnUnityAds;
    private ShowOptions _ShowOpt = new ShowOptions();
    private int _Gold;
    public static bool LIFE_COUNT;
    public bool NETWORK = false;
    public GameObject GM_OBJ;
    public bool music_end;

    void Awake()
    {
        LIFE_COUNT = false;
        Advertisement.Initialize("YOUR_GAME_ID", false);
        _ShowOpt.resultCallback = OnAdsShowResultCallBack;
        UpdateButton();
    }
    
    private void OnAdsShowResultCallBack(ShowResult result)
    {
        // Any ad result, not only a finished one, uses up the continue and revives the player
        // through GM.RE_PLAY.
        LIFE_COUNT = true;
        GM_OBJ.SendMessage("RE_PLAY");
        if (result == ShowResult.Finished)
        {
            _Gold += 100;
        }
        Debug.Log("UP");
    }

    void UpdateButton()
    {
        
        
    }

    public void OnBtnUnityAds()
    {
        if (LIFE_COUNT == false && NETWORK == true && music_end == false)
        {
            Advertisement.Show(null, _ShowOpt);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Copies GM's static flags every frame for the button check.
        NETWORK = GM.NETWORK_CHEAKE;
        music_end = GM.music_end_cheak;

    }
}
