/*
 * Pause asks the scene's GameManager to pause and shows the pause screen; BlockRay sets whether
 * the canvas group catches raycasts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour
{
    public GameObject _pauseScreen;
	public CanvasGroup canvasGroup;
    
    public void Pause()
    {
        FindObjectOfType<GameManager>().PauseGame();
        _pauseScreen.SetActive(true);
    }
	public void BlockRay(bool blocks)
	{
		canvasGroup.blocksRaycasts = blocks;
	}
}
