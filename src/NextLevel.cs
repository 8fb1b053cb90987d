/*
 * Shows or hides a Lock object once, in Awake, by comparing the saved TotalScore with TotalKills;
 * a missing key reads as 0.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

    public int TotalKills;
    public GameObject Lock;

	// Use this for initialization
	void Start () {
	
	}

    void Awake()
    {
        if(PlayerPrefs.GetInt("TotalScore") >= TotalKills)
        {
            Lock.SetActive(false);
        }else
        {
            Lock.SetActive(true);
        }
    }
}
