/*
 * Main menu buttons: Playgame loads the FinalV2 scene asynchronously and hides and locks the
 * cursor, QuitGame exits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public void Start()
    {
        // Frees the cursor so the menu buttons can be clicked.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void Playgame()
    {
        SceneManager.LoadSceneAsync("FinalV2");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
