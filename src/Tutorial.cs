/*
 * Steps a UI tutorial through texts and arrow positions, saving the reached step under the
 * "tutorial" pref so it is destroyed at start once step 4 has been saved.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial : MonoBehaviour {

public bool forceShow = false;
	public int currentIndex;
	public string[] texts ;
	public Text textLabel;
	public RectTransform arrow;
	public Vector2[] positions;
	public GameObject dialog ;

	void Start () {
		if (forceShow) {
			PlayerPrefs.DeleteAll ();
		}
		if (PlayerPrefs.GetInt ("tutorial", 0) >= 4) {
			Destroy (gameObject);
		} else {
			StepForward ();
		}
	}


	/// <summary>
	/// The index is increased before it is used, so the first call from Start with a starting index
	/// of 0 shows entry 1; step 3 also opens the dialog.
	/// </summary>
	public void StepForward (){
		currentIndex++;
		PlayerPrefs.SetInt ("tutorial", currentIndex);
		if (currentIndex < texts.Length) {
			textLabel.text = texts [currentIndex];
			arrow.anchoredPosition = positions [currentIndex];
			if (currentIndex == 3) {
				dialog.SetActive (true);
			}
		} else {
			Destroy (gameObject);
		}
		if (currentIndex == 4) {
			PlayerPrefs.Save ();
		}

	}


	void Update () {

	}
}
