/*
 * Unlocks a level button when its number is at most one past the saved levels_played count, and
 * wires the click to start PlayScene at that level. Example: with 3 played, levels 1 to 4 are
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public GameObject lockImage;
	public Text titleLabel;
	public int level = 1;

    void Start()
    {
        if (level <= PlayerPrefs.GetInt("levels_played", 0) + 1) {
            lockImage.SetActive(false);
            GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClick);
           
        } else {
            lockImage.SetActive(true);
        }
        titleLabel.text = level.ToString();
    }

    void OnClick()
    {
        AdsManager.Instance.onloadinggame();
        Debug.Log("level click");
        // Restores normal time, since UIManager leaves it at 0 on victory, defeat or pause.
        Time.timeScale = 1;
        GameStats.currentLevel = level;
        SceneLoader.LoadScene("PlayScene", true);
    }
}
