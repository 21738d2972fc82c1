/*
 * Shows the loading screen's own object, then loads the named scene through SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace WelbeVel.LoadingScreen
{
    public class LoadingScreen : MonoBehaviour
    {
        public void Load(string sceneName)
        {
            gameObject.SetActive(true);
            SceneManager.LoadScene(sceneName);
        }
    }
}
