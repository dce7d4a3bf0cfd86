/*
 * Shows the coin and energy labels through a static instance that GameStats calls. It loads stats
 * on start and re-shows an ad button every adDelay seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsUIController : MonoBehaviour {

    public Text coinsLabel;
    public Text energyLabel;
    public GameObject adButton;
    public float adDelay = 60;
    private float currentTime;
    private static StatsUIController instance = null;
    private bool unity = true;


	void Start()
    {
        instance = this;
        currentTime = adDelay;
        GameStats.LoadStats();
        UpdateUI();
	}

    /// <summary>
    /// Uses the instance set in Start, so GameStats must not refresh before that.
    /// </summary>
    public static void UpdateUI()
    {
       instance.coinsLabel.text = string.Empty + GameStats.coins;
       instance.energyLabel.text = string.Empty + GameStats.energy;
    }

    void Update()
    {
        if (currentTime > 0)
        {
            // Time.deltaTime is scaled, so this countdown stops while the game is paused.
            currentTime -= Time.deltaTime;
        }
        else
        {
            currentTime = adDelay;
           adButton.SetActive(true);
        }
    }

	public void WatchVideo()
    {
        // Pauses play and hides the button until the next adDelay cycle shows it again.
        Time.timeScale = 0;
        adButton.SetActive(false);
        unity = !unity;
	}
}
