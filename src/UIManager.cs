/*
 * Scene-wide screen switcher, reached through defaultManager, which Awake sets so other scripts'
 * Start and Update can use it. ShowUI hides or keeps the current panel, picks the new one by
 * UIType, sets the time scale and shows the new panel. The time scale is 1 only for Play and 0 for
 * all other listed screens. The int overload serves button events, and while the tutorial step is
 * 2 it turns an Upgrade request into a tutorial step.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIManager : MonoBehaviour {

    public Text waveTimeLabel;
    public GameObject PlayUI;
    public GameObject DefeatUI;
    public GameObject VictoryUI;
    public GameObject UpgradeUI;
    public GameObject IAP_UI;
    public GameObject PauseUI;

    public GameObject activeUI;
    private static UIManager _instance = null;



    public static UIManager defaultManager {
		get {
			return _instance;
		}
	}



    void Awake()
    {
		_instance = this;
		activeUI = PlayUI;
	}



    public void ShowUI(int type)
    {
		if (type == (int)UIType.Upgrade && PlayerPrefs.GetInt("tutorial", 0) == 2) {
			FindObjectOfType<Tutorial>().StepForward();
			return;
		}
		UIType t = (UIType)type;
		// Integer entry point for UI button events; Upgrade and Pause open over the current screen
		// without hiding it.
		ShowUI(t, t != UIType.Upgrade && t != UIType.Pause);
	}



    public void ShowUI(UIType type, bool hideActiveUI)
    {
        // When not hiding, this keeps the current panel visible. Example: pausing from Play leaves
        // PlayUI shown under PauseUI, and a later ShowUI(Play) hides PauseUI.
        activeUI.SetActive(!hideActiveUI);
        switch (type)
        {
            case UIType.Defeat:
                Time.timeScale = 0;
                activeUI = DefeatUI;
                break;
            case UIType.Victory:
                Time.timeScale = 0;
                activeUI = VictoryUI;
                break;
            case UIType.Play:
                Time.timeScale = 1;
                activeUI = PlayUI;
                break;
            case UIType.Upgrade:
                Time.timeScale = 0;
                activeUI = UpgradeUI;
                break;
            case UIType.IAP:
                Time.timeScale = 0;
                activeUI = IAP_UI;
                break;
            case UIType.Pause:
                Time.timeScale = 0;
                activeUI = PauseUI;
                break;
        }
        // A type outside the switch leaves activeUI unchanged and simply shows it again.
        activeUI.SetActive(true);
    }


}
