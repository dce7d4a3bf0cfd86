/*
 * Victory screen: on enable it raises the "levels_played" pref to the current level if that level
 * is higher, and its buttons go home, replay or advance.
 */
using UnityEngine;
public class VictoryDialog : MonoBehaviour {


	public float delay = 1;



	void OnEnable ()
	{
		int maxLevel = PlayerPrefs.GetInt ("levels_played");
		if (maxLevel < GameStats.currentLevel)
			PlayerPrefs.SetInt ("levels_played", GameStats.currentLevel);
	}

	void ShowAd ()
	{
		int maxLevel = PlayerPrefs.GetInt ("levels_played");
		if (maxLevel < GameStats.currentLevel)
			PlayerPrefs.SetInt ("levels_played", GameStats.currentLevel);
		AdsManager.Instance.onlevelcompletenew();
	}

	public void Home ()
	{
		SceneLoader.LoadScene ("MainMenu", false);
	}

	public void Restart ()
	{
		Time.timeScale = 1;
		SceneLoader.LoadScene ("PlayScene", false);
	}

	public void Next ()
	{
		// Levels stop at 30; at level 30 Next replays the same level.
		if (GameStats.currentLevel < 30) 
		{
			GameStats.currentLevel++;
		}
		Restart ();
	}

}
