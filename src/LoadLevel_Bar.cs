/*
 * Menu buttons that start an asynchronous scene load and show its progress in a fill bar. The
 * second level opens only when the saved TotalScore reaches 100, and the third only at 500.
 * LoadLevel updates the bar each frame until the load completes, and OnLevel, set once loading
 * runs, blocks further loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadLevel_Bar : MonoBehaviour {

    public GameObject progressBar;
    public Image progressBar_Image;
    AsyncOperation async;

    bool OnLevel;

    // Use this for initialization
    void Start () {
        progressBar.SetActive(false);
        progressBar_Image.fillAmount = 0;
        OnLevel = false;

	}


    public void Level_One_Async()
    {
        if (!OnLevel)
        {
            StartCoroutine(LoadLevel("Survival Level"));
            progressBar.SetActive(true);

        }

    }

    public void Level_Two_Async()
    {
        if (!OnLevel && PlayerPrefs.GetInt("TotalScore") >= 100)
        {
            StartCoroutine(LoadLevel("Survival Level Alien War"));
            progressBar.SetActive(true);
        }
    }

    public void Level_Three_Async()
    {
        if (!OnLevel && PlayerPrefs.GetInt("TotalScore") >= 500)
        {
            StartCoroutine(LoadLevel("CityWorld Level"));
            progressBar.SetActive(true);
        }
    }

    IEnumerator LoadLevel(string levelname)
    {

        async = SceneManager.LoadSceneAsync(levelname);
        progressBar_Image.fillAmount = async.progress;
        // Activation is turned off here but switched back on in the first loop pass, so the new
        // scene activates as soon as it is ready.
        async.allowSceneActivation = false;
        print(async.progress);
        while (!async.isDone)
        {
            OnLevel = true;
            print(async.progress);
            progressBar_Image.fillAmount = async.progress;
            async.allowSceneActivation = true;
            yield return null;
        }

        yield return async;
    }

    // Update is called once per frame
    void Update () {
	
	}
}
