using UnityEngine;

/// <summary>
/// Camera eases toward targetPosition each frame; other code only needs to set targetPosition.
/// </summary>
public class CameraScript : MonoBehaviour {

    public Camera camera;

    public float sensitivity = 10;
    public float xDelta;
    public float yDelta;

    public Vector3 targetPosition;

    // Use this for initialization
    void Start () {
        camera = GetComponent<Camera>();

        targetPosition = transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        // Lerp with deltaTime*5 covers a fixed fraction of the remaining gap per frame, so motion
        // slows near the target.
        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * 5);
	}
}
