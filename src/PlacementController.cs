/*
 * Walks a newly bought soldier toward its SpawnPoint at 5 units per second at the fixed height y.
 * On arrival it activates the Soldier, destroys the khaanak object and removes itself. Until
 * Soldier.SetSpawnPoint supplies targetPoint, Update does nothing.
 */
using UnityEngine;

public class PlacementController : MonoBehaviour
{
    public GameObject khaanak;
    public float y;

    private Vector3 screenPoint;
    public Vector3 offset;



    public SpawnPoint targetPoint;

    void Start()
    {
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    void Update() {
        if (targetPoint == null) {
            return;
        }

        // Lifting the point to the soldier's own height keeps the move level, so the distance can
        // drop below 0.5.
        targetPoint.transform.position = new Vector3(targetPoint.transform.position.x, transform.position.y, targetPoint.transform.position.z);


        Vector3 newPos = Vector3.MoveTowards(transform.position, targetPoint.transform.position, 5 * Time.deltaTime);
        transform.position = newPos;

        if (Vector3.Distance(transform.position, targetPoint.transform.position) < 0.5f) {
            targetPoint = null;
            GetComponent<Soldier>().Activate();
            Destroy(khaanak);
            Destroy(this);
        }
    }
}
