/*
 * Shows exactly one of three how-to-play panels, chosen by LOGO_MAIN.HOW_TO_PLAY_RAN, which the
 * menu sets at random to 1, 2 or 3 in its Start.
 */
using UnityEngine;

public class HOW : MonoBehaviour
{
    public int ran;
    public GameObject how_1;
    public GameObject how_2;
    public GameObject how_3;
    // Start is called before the first frame update
    void Start()
    {
        ran = LOGO_MAIN.HOW_TO_PLAY_RAN;
        if (ran==1)
        {
            how_1.SetActive(true);
            how_2.SetActive(false);
            how_3.SetActive(false);
        }
        if (ran == 2)
        {
            how_1.SetActive(false);
            how_2.SetActive(true);
            how_3.SetActive(false);
        }
        if (ran == 3)
        {
            how_1.SetActive(false);
            how_2.SetActive(false);
            how_3.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
