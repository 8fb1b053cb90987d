using UnityEngine;
using UnityEngine.UI;

public class Score_Manager : MonoBehaviour
{

    public Text Score_;


    // Use this for initialization
    void Start()
    {
        // Restores the saved lifetime kill total, which Player_Health writes back on death.
        Zombies_Movement.TotalScore = PlayerPrefs.GetInt("TotalScore", 0);
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);

    }

    // Update is called once per frame
    void Update()
    {
        Score_.text = "Kills : " + Zombies_Movement.Score;
    }

}
