/*
 * Pages through level-selection panels, showing only the one at currentPage and wrapping at both
 * ends. Example: with 3 pages, Next from page 2 goes to page 0. The page index is static, so it
 * survives scene loads.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject[] pages;
	public static int currentLevel = 1;
	public static int currentPage = 0;
	
	void Start() {
		for (int i = 0; i < pages.Length; i++) {
			pages[i].SetActive(i == currentPage);
		}
	}

	public void NextPage() {
		pages[currentPage].SetActive(false);
		currentPage++;
		if (currentPage >= pages.Length) {
			currentPage = 0;
		}
		pages[currentPage].SetActive(true);
	}

	public void PreviousPage() {
		pages[currentPage].SetActive(false);
		currentPage--;
		if (currentPage < 0) {
			currentPage = pages.Length - 1;
		}
		pages[currentPage].SetActive(true);
	}

	public void Back()
    {
		SceneLoader.LoadScene("MainMenu", false);
	}
}
