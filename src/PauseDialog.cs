/*
 * Handles the pause menu buttons by reloading scenes or resuming play, and raises the saved
 * highest level played whenever the dialog is shown.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour {

	public float delay = 1;

	void OnEnable() {
		// A missing key reads as 0, so any positive level gets stored.
		int level = PlayerPrefs.GetInt ("levels_played");
		if (level < GameStats.currentLevel) {
			PlayerPrefs.SetInt ("levels_played", GameStats.currentLevel);
		}
	}

	void ShowAd()
	{
		AdsManager.Instance.onlevelpausenew ();
	}

	public void Home() {
		
		SceneLoader.LoadScene ("MainMenu",false);
	}

	public void Restart() {
		Time.timeScale = 1;
		SceneLoader.LoadScene ("PlayScene",false);
			
	}

	public void Resume() {
		Time.timeScale = 1;
		UIManager.defaultManager.ShowUI (UIType.Play, true);
	}

}
