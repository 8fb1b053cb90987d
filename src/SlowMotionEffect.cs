/*
 * Slows the game to 0.3 speed when the A key or a UI button triggers it, and InvokeTimeScale
 * restores normal speed; slowMoOn blocks retriggering until then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SlowMotionEffect : MonoBehaviour {

    public GameObject SlowMotionPanel;
    bool slowMoOn;
	// Use this for initialization
	void Start () {
        slowMoOn = true;

        SlowMotionPanel.SetActive(false);
	}

    // Update is called once per frame
    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.A) && slowMoOn)
        {
            slowMoOn = false;
            Time.timeScale = 0.3f;
            // Scaling the fixed step keeps physics steps per real second unchanged: 0.02 × 0.3 =
            // 0.006.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;

            // Invoke counts scaled time, so at 0.3 the 2-second delay lasts about 6.7 real
            // seconds.
            Invoke("InvokeTimeScale", 2);
            SlowMotionPanel.SetActive(true);
        }
        

    }


    public void slowMotion_Btn()
    {
        if (slowMoOn)
        {
            slowMoOn = false;
            Time.timeScale = 0.3f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;

            Invoke("InvokeTimeScale", 2);
            SlowMotionPanel.SetActive(true);
        }
        
        
        
    }


    void InvokeTimeScale()
    {
            slowMoOn = true;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            SlowMotionPanel.SetActive(false);

        
    }


}
