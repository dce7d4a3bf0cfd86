/*
 * Pays 40 coins when a worker arrives carrying gold and clears the load. It then sends the worker
 * back to the gold pile.
 */
using UnityEngine;

public class House : MonoBehaviour
{
    public GameObject gold;

    void OnTriggerEnter(Collider other)
    {
        Worker worker = other.GetComponent<Worker>();
        if (worker != null)
        {
            if (worker.gold.activeInHierarchy)
            {
                GameStats.AddCoins(40);
                worker.HideGold();
            }

            worker.target = gold.transform;
        }
    }
}
