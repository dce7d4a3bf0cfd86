/*
 * Main menu handlers. They keep the screen awake, restore normal time and hide the ad banner. They
 * also route to level selection, quitting, a more-apps panel, an external store page or an Android
 * share sheet.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{

    public GameObject morepanelgo;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A scene left from a paused or ended game may still have a time scale of 0.
        Time.timeScale = 1;
        AdsManager.Instance.hideBanner();
    }

    public void RateUs()
    {
    }

    /// <summary>
    /// Builds an Android ACTION_SEND intent with a plain-text subject and body, wraps it in a
    /// chooser titled "Share Via" and starts it from the current Unity activity. The AndroidJava
    /// calls work only on an Android player.
    /// </summary>
    IEnumerator ShareAndroidText()
    {
        //Wait until screen rendering complete
        yield return new WaitForEndOfFrame();

        //Create intent for action send
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Empire of Warlords");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=YOUR_APP_ID");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        //Create Chooser
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");

        currentActivity.Call("startActivity", jChooser);
    }

    public void Share()
    {
        // Runs as a coroutine so the intent is sent only after the frame finishes rendering.
        StartCoroutine(ShareAndroidText());
    }

    public void moreyes()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio");
    }

    public void moreno()
    {
        // Closes the more-apps prompt that MoreApps opens.
        morepanelgo.SetActive(false);
    }

    public void MoreApps()
    {
        morepanelgo.SetActive(true);
    }

    public void Play()
    {

        SceneLoader.LoadScene("LevelSelection", false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void QuitAd()
    {
        AdsManager.Instance.onlevelquitnew();
    }
}
