using UnityEngine;

public class rewardedbtnssss : MonoBehaviour {
	public static rewardedbtnssss instance;
	public GameObject rewardedbtngo;
	// Use this for initialization
	void Start () {
		// The last instance to start holds the static reference; the button stays hidden until
		// something enables it.
		instance = this;
		rewardedbtngo.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
