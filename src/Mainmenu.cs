/*
 * Menu button handlers: NewGame loads the scene named startLevel, and QuitGame exits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mainmenu : MonoBehaviour
{

    public string startLevel;
    public void NewGame()
    {
        SceneManager.LoadScene(startLevel);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
