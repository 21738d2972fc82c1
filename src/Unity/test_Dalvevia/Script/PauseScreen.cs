/*
 * Pause-menu handlers. Resume unpauses through GameManager and hides this screen, settings swaps
 * to the settings screen, and restart and hangar are handed to GameManager.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour
{
    public GameObject _settingsScreen;

    public void ResumeGame()
    {
        FindObjectOfType<GameManager>().UnpauseGame();
        gameObject.SetActive(false);
    }

    public void GoToSettings()
    {
        gameObject.SetActive(false);
        _settingsScreen.SetActive(true);
    }

    public void RestartMission()
    {
       FindObjectOfType<GameManager>().RestartMission();
    }

    public void GoToHangar()
    {
       FindObjectOfType<GameManager>().GoToHangar();
    }
}
