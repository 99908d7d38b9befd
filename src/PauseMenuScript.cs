/*
 * Toggles a pause menu with Escape: pausing sets timeScale to 0, shows pauseMenu and frees the
 * cursor, and resuming reverses each of these. Home and Continue serve the menu's buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenuScript : MonoBehaviour
{
    public bool gamePaused = false;

    [SerializeField] GameObject pauseMenu;


    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)&& !gamePaused)
        { 
            PauseGame();
            gamePaused = true;
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && gamePaused)
        {
            ResumeGame();
            gamePaused = false;
        }
    }
    public void Home()
    {
        // Time is restored before loading Menu because timeScale carries over between scenes.
        ResumeGame();
        SceneManager.LoadScene("Menu");
    }

    public void Continue()
    {
        ResumeGame();
    }

    void PauseGame()
    {
        Time.timeScale = 0;
        gamePaused = true;
        pauseMenu.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
    void ResumeGame()
    {
        Time.timeScale = 1;
        gamePaused = false;
        pauseMenu.SetActive(false);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
