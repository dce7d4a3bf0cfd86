/*
 * Gates the first launch behind a privacy panel. Until the "Removeadsss" pref is 1 the panel
 * shows, and accepting sets the pref and loads the next scene after 2 seconds. Later launches show
 * the loading panel and advance after 3 plus 3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class privacyscripts : MonoBehaviour {
	public GameObject privacypanelgo;
	public Toggle togglebtn;
	public GameObject tickbtnon;
	public GameObject tickbtnoff;
	public GameObject continuebtngo;
	public GameObject loadingpanelnew;

	public int counter;



	public bool  toggleonnnn;
	// Use this for initialization
	void Start () {
		Invoke ("privacypanelactive", 0f);

		// Replaces any inspector-assigned toggle with the Toggle on this object.
		togglebtn = GetComponent<Toggle>();
	}
	
	public void tooglechangednew(bool newvalue)
	{

	}

	public void ontoglevaluechange()
	{
		Debug.Log ("toogleture");
	}

	public void privacypanelactive()
	{
		
		if (PlayerPrefs.GetInt("Removeadsss", 0) == 0)
		{

			privacypanelgo.SetActive (true);
		}
			
		else {
			loadingpanelnew.SetActive (true);
			privacypanelgo.SetActive (false);
			Invoke ("onnextlevelnewwwwww", 3f);
		}
	}
	public void privacypolicyread()
	{
		Application.OpenURL ("https://policy.example/home");
	}
	public void onnextlevelnewwwwww()
	{
		loadingpanelnew.SetActive (true);
		Invoke ("onnextlevellsssss", 3f);
	}

	public void onnextlevellsssss()
	{
		
		// Loads the scene that follows the current one in build settings order.
		Application.LoadLevel (Application.loadedLevel +
			1);
	}

	public void onnextlevelnew()
	{
		loadingpanelnew.SetActive (true);
		privacypanelgo.SetActive (false);
		PlayerPrefs.SetInt("Removeadsss",1);
		Invoke ("onnextlevellsssss", 2f);
	}
	public void onprivacyyes()
	{
	
	}

	public void onprivacyno()
	{
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
