/*
 * Counts hits from colliders tagged "Enemys" and ends the round after four. Start shows the
 * controls, restores time and sets the shared Game_On flag that CameraMoveV2 checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Health : MonoBehaviour {

    public Image HealthBar;
    public float Player_life;
    public GameObject Contols;
    public GameObject Lost;
    float newTime;
    public static bool Game_On;

    public GameObject BloodPanel;
    public GameObject BloodPlayer;

	// Use this for initialization
	void Start () {
        Contols.SetActive(true);
        Lost.SetActive(false);
        Time.timeScale = 1;
        Game_On = true;
        BloodPanel.SetActive(false);

    }



    void OnCollisionStay(Collision coll) {

        if (coll.gameObject.tag == "Enemys")
        {
            BloodPanel.SetActive(true);
            Invoke("invokeBloodPanelOff",0.5f);
            // newTime limits damage to one hit per second of contact, while the blood panel
            // flashes on every contact step and turns off 0.5 seconds later.
            if (newTime < Time.time)
            {
                newTime = Time.time + 1;
                Player_life += 1;
                HealthBar.fillAmount -= 0.25f;

                GameObject Blood = Instantiate(BloodPlayer, this.transform.position, Quaternion.identity);
                Destroy(Blood, 0.3f);
            }
            

            // Four hits remove 1.0 of bar fill in 0.25 steps; then the total score is saved, time
            // stops and Game_On becomes false.
            if (Player_life >= 4)
            {
                PlayerPrefs.SetInt("TotalScore", Zombies_Movement.TotalScore);
                PlayerPrefs.Save();
                Contols.SetActive(false);
                Lost.SetActive(true);
                Time.timeScale = 0;
                Game_On = false;
            }
        }
    }

    void invokeBloodPanelOff()
    {
        BloodPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
