/*
 * Grants a one-time gold reward for visiting a social page, then hides its own button. Start hides
 * the object once the saved like flag is set and shows the reward amount. Like pays out, records
 * the flag through GameManager's progress, and opens the url.
 */
using UnityEngine;
using UnityEngine.UI;

public class Facebook : MonoBehaviour
{
    public string url = "https://www.facebook.com/ExampleStudio/";
    public Text moneyText;
    public Gold gold;
    public int facebookGold = 2000;
    public bool isRewarded;

    void Start()
    {
        if (isRewarded)
        {
            // The flag comes from GameProgress, which persists it through PlayerPrefsHelper, so
            // the button stays hidden in later sessions.
            if (FindObjectOfType<GameManager>().GetProgress().GetSocialMediaLike())
                gameObject.SetActive(false);
            moneyText.text = facebookGold.ToString();
        }
    }

    public void Like()
    {
        if (isRewarded)
        {
            gold.Add(facebookGold);
            gameObject.SetActive(false);
            FindObjectOfType<GameManager>().GetProgress().SetSocialMediaLike();
            AnalyticEvents.ClickedOnFacebook();
        }
        // This runs whatever isRewarded is, so with rewards off the button is a plain link.
        Application.OpenURL(url);
    }
}
