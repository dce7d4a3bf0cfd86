/*
 * Component with an empty Start, so adding it changes no behaviour.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {

	void Start () {
		
	}
}
