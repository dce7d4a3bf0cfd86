/*
 * Holds a public integer score field; its Start and Update are empty.
 */
using UnityEngine;

public class testscoreee : MonoBehaviour {
	public int scorenew;
	void Start () {

	}
	
	void Update () {
	
	}
}
