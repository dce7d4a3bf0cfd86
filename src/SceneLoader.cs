/*
 * Loads scenes through a prefab. The static LoadScene stores the target name in static fields and
 * instantiates the prefab from Resources. That prefab's Start then waits two seconds and loads the
 * scene asynchronously, while Update blinks a loading object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour {

	public static string sceneToLoad = string.Empty;
	public GameObject loading;
	private static bool showad;

 
	public float blinkDelay = 0.5f;

	public static void LoadScene(string sceneName,bool showAd)
	{
		Time.timeScale = 1;
		sceneToLoad = sceneName;
		showad = showAd;
		Instantiate(Resources.Load<GameObject>("SceneLoader"));
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds (2);
			AsyncOperation asyn = SceneManager.LoadSceneAsync (sceneToLoad);
			while (!asyn.isDone) {
				if (asyn.progress > 0.7f) {
				if(showad)
				{
					showad = false;
				}
				}
				yield return null;
			}
		
	}

	public static string CurrentSceneName {

		get {
			return SceneManager.GetActiveScene ().name; 

		}

	}

	void Update()
	{
		if (loading != null) {
			blinkDelay-=Time.deltaTime;
			// Every 0.5 seconds the loading object toggles on or off.
			if (blinkDelay <= 0) {
				blinkDelay = 0.5f;
				loading.SetActive (!loading.activeInHierarchy);
			}
		}
	}
		
}
