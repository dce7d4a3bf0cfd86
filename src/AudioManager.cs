/*
 * Plays four UI sound effects through one AudioSource and exposes the most recently started
 * instance through a static property that survives scene loads.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	//Sounds

	public AudioClip buttonClick;
    public AudioClip tabClick;
    public AudioClip animationIn;
    public AudioClip animationOut;

	private static AudioManager _instance = null;
    public AudioSource audioSource;
    
	/// <summary>
	/// Returns null until some instance has run Start, so callers in earlier Start methods may see
	/// nothing.
	/// </summary>
	public static AudioManager defaultManager
	{
		get
		{
			return _instance;
		}
	}

		void Start () {
        audioSource = GetComponent<AudioSource>();
        _instance = this;
        DontDestroyOnLoad (gameObject);
	}
	
    public void PlayButtonClickSound()
    {
        audioSource.PlayOneShot(buttonClick);
    }
    public void PlayTabClickSound()
    {
        audioSource.PlayOneShot(tabClick);
    }
    public void PlayAnimationInSound()
    {
        audioSource.PlayOneShot(animationIn);
    }
    public void PlayAnimationOutSound()
    {
        audioSource.PlayOneShot(animationOut);
    }
 

}
