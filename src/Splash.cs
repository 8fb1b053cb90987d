/*
 * In Awake, caps the frame rate at 60, keeps the screen from sleeping, initializes the AppLovin
 * SDK and shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class Splash : MonoBehaviour
{


    public float delaytime = 3f;


    void Awake()
    {
        Application.targetFrameRate=60;
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AppLovin.ShowInterstitial();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
