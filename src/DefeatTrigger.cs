/*
 * Shows the defeat UI when an Enemy enters this trigger, then removes the trigger.
 */
using UnityEngine;

public class DefeatTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        Enemy enemy = other.GetComponent<Enemy>();
        if (enemy != null)
        {
            UIManager.defaultManager.ShowUI(UIType.Defeat, true);
            Destroy(gameObject);
        }
    }
}
