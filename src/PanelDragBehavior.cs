/*
 * Turns drags on a UI panel into camera control. Mostly horizontal drags move CameraScript's
 * targetPosition along z, clamped to 160 to 215, and mostly vertical drags change the camera's
 * field of view, clamped to 40 to 60. Other code can freeze this through the static canMove, which
 * Start resets to true.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public class PanelDragBehavior : MonoBehaviour
{
    public CameraScript cameraScript;
    public static bool canMove = true;
    public float sensitivity = 1f;

    void Start()
    {
        canMove = true;
        cameraScript = FindObjectOfType<CameraScript>();
    }

    /// <summary>
    /// Takes BaseEventData so it can be bound from an EventTrigger; events that are not pointer
    /// events are ignored.
    /// </summary>
    public void OnDrag(BaseEventData eventData)
    {
        if (!canMove)
            return;

        var pointerData = eventData as PointerEventData;
        if (pointerData == null)
            return;

        // Example: a delta of (30, 5) at 0.016 s per frame with sensitivity 1 moves z by -0.48.
        var X = pointerData.delta.x * Time.deltaTime * sensitivity;
        var Y = pointerData.delta.y * Time.deltaTime * sensitivity;
        if (Mathf.Abs(pointerData.delta.x) > Mathf.Abs(pointerData.delta.y))
        {
            cameraScript.targetPosition -=  new Vector3(0, 0, X);
            cameraScript.targetPosition = new Vector3(cameraScript.targetPosition.x, cameraScript.targetPosition.y, Mathf.Clamp(cameraScript.targetPosition.z, 160, 215));
        }
        else
        {
            cameraScript.camera.fieldOfView = Mathf.Clamp(cameraScript.camera.fieldOfView + Y, 40, 60);    
        }
    }
}
