/*
 * Toggles between two GameObjects on each button click, starting with the second shown and the
 * first hidden.
 */
using UnityEngine;

public class Buttonchange : MonoBehaviour {
  private  bool isclick;
  public  GameObject continuebtngo;
  public  GameObject continuebtngotwo;
	
	void Start () {
		continuebtngo.SetActive (false);
		continuebtngotwo.SetActive (true);
	}

	public void btnclick()
	{
		// The flag records which of the two objects is active, flipping on every call.
		if(isclick == false)
		{
			continuebtngo.SetActive (true);
			continuebtngotwo.SetActive (false);
			print("click");
			isclick = true;
		}
		else if(isclick == true)
		{
			continuebtngo.SetActive (false);
			continuebtngotwo.SetActive (true);
			isclick = false;
		}
	}
	
	void Update () {
	
	}
}
