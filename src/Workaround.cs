/*
 * Empty Shoot and ShowAd receivers that Enemy adds to its object when it dies.
 */
using UnityEngine;

public class Workaround : MonoBehaviour {

	void Shoot()
    {

    }

    void ShowAd()
    {

    }
}
