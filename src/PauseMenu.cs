/*
 * Update shows the pause canvas and sets timeScale to 0 while isPaused is true, and otherwise
 * hides the canvas and restores timeScale 1. Pausing and Resume only flip the flag, and Quit loads
 * the mainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauseMenu : MonoBehaviour
{
    public string mainMenu;
    public bool isPaused;

    public GameObject pauseMenuCanvas;
 

    // Update is called once per frame
    void Update()
    {
        if (isPaused)
        {
            pauseMenuCanvas.SetActive(true);
            Time.timeScale = 0f;
        }
        else
        {
            pauseMenuCanvas.SetActive(false);
            Time.timeScale = 1f;
        }
    }


    public void Pausing()
    {
        isPaused = true;
    }

    public void Resume()
    {
        isPaused = false;
    }

    public void  Quit()
    {
        SceneManager.LoadScene(mainMenu);
    }
}
