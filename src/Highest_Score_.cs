/*
 * Keeps the best per-session kill count: the stored best is read at Start and replaced on destroy
 * when Zombies_Movement.Score beats it.
 */
using UnityEngine;

public class Highest_Score_ : MonoBehaviour {

    public int Highest_Score;


	// Use this for initialization
	public void Start () {
        Highest_Score = PlayerPrefs.GetInt("Highest_Score", 0);
	}

    void OnDestroy() {

        if (Highest_Score < Zombies_Movement.Score)
        {
            PlayerPrefs.SetInt("Highest_Score", Zombies_Movement.Score);
        }
    }
	
}
