/*
 * While held, eases Time.timeScale toward 4 over several seconds, otherwise back toward 1; a scale
 * of 0, meaning paused, is never touched.
 */
using UnityEngine;

public class FastForward : MonoBehaviour {

    public bool held = false;

    public void OnTouchDown()
    {
        held = true;
    }

    public void OnTouchUp()
    {
        held = false;
    }

    void Update()
    {
        if (held == true && Time.timeScale > 0) {
            Time.timeScale = Mathf.Lerp(Time.timeScale, 4.0f, Time.deltaTime / 5f);
        } else {
            if(Time.timeScale > 0)
                Time.timeScale = Mathf.Lerp(Time.timeScale, 1.0f, Time.deltaTime);
        }
    }
}
