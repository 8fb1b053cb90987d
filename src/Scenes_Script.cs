/*
 * Button handlers that load a scene by name, reload the active scene by build index, or open the
 * privacy policy page in the browser.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scenes_Script : MonoBehaviour
{

    public void Load_Levels_World()
    {
        SceneManager.LoadScene("Levels_Switching");
    }


    public void Load_Survial_Level()
    {
        SceneManager.LoadScene("Survival Level");
    }

    public void Load_Survial_Level_Two()
    {
        SceneManager.LoadScene("Survival Level Alien War");
    }

    public void Load_Menu_Level()
    {
        SceneManager.LoadScene("Menu");
    }



    public void Load_Stats_Level()
    {
        SceneManager.LoadScene("Stats");
    }


    public void Replay_Level()
    {
        // Reloading by build index restarts the current level from its initial state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    public void OpenPrivacyURL()
    {
        Application.OpenURL("http://studio.example/privacypolicy.html");
    }

}
