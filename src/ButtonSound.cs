/*
 * Hooks the sibling UI Button so each click plays the shared audio manager's click sound.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour 
{
    void Start()
    {
        // Destroy is deferred to the end of the frame, so the next line still runs and registers
        // the listener.
        Destroy(this);
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ButtonClick);
    }

    public void ButtonClick()
    {
        AudioManager.defaultManager.PlayButtonClickSound();
    }

}
