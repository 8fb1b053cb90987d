using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
public class Total_Score : MonoBehaviour
{

    public Text TotalKillings;
    public Text HighestKillings;
    // Use this for initialization
    void Start()
    {
        // Shows the saved totals; a key that was never written reads as 0.
        TotalKillings.text = PlayerPrefs.GetInt("TotalScore").ToString();
        HighestKillings.text = PlayerPrefs.GetInt("Highest_Score").ToString();


        
    }

    // Update is called once per frame
    void Update()
    {

    }

}
