/*
 * Sends any worker that touches the gold pile to the house, and gives it a gold load if it isn't
 * carrying one already.
 */
using UnityEngine;

public class Gold : MonoBehaviour
{
    public GameObject house;

    void OnTriggerEnter(Collider other)
    {
        Worker worker = other.GetComponent<Worker>();
        if (worker != null)
        {
            if (!worker.gold.activeInHierarchy)
            {
                worker.ShowGold();
            }
            worker.target = house.transform;
        }
    }
}
