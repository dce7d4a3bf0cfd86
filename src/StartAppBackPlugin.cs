using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartApp.StartAppWrapper.loadAd ();
   }
	
	// Update is called once per frame
	void Update () {
	    // Quits only when onBackPressed returns false after the back key is released.
	    if(Input.GetKeyUp(KeyCode.Escape) && StartApp.StartAppWrapper.onBackPressed(gameObject.name) == false) {
			this.exit();
		}
	}

	void exit() {
		Application.Quit();
	}
}
