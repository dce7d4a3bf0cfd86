/*
 * Moves a worker that walks forward every frame while turning toward its target. The Gold and
 * House triggers swap that target between themselves, so the worker loops between the gold pile
 * and the house. Carrying gold divides its speed by 1.5, and dropping the gold multiplies it back.
 */
using UnityEngine;

public class Worker : MonoBehaviour
{
    public Animator animator;
    public Transform target;
    public GameObject gold;

    public float walkSpeed = 10.0f;

    void Start()
    {
        animator = GetComponent<Animator>();
        transform.position = new Vector3(transform.position.x, 3, transform.position.z);
        // HideGold multiplies walkSpeed by 1.5 here. So with the default 10, an empty worker walks
        // at 15 and a loaded one at 10.
        HideGold();
    }

    public void HideGold()
    {
        animator.SetTrigger("walk");

        walkSpeed = walkSpeed * 1.5f;

        gold.SetActive(false);
    }

    public void ShowGold()
    {
        animator.SetTrigger("walk");

        walkSpeed = walkSpeed / 1.5f;

        gold.SetActive(true);
    }

    void Update()
    {
        if (target == null)
        {
            // With no target, the worker heads for the object tagged "Gold".
            target = GameObject.FindGameObjectWithTag("Gold").transform;
        }

        if (target != null)
        {
            Vector3 dir = target.transform.position - transform.position;
            // Zeroing y keeps the turn level, around the vertical axis only.
            dir.y = 0;
            var rotation = Quaternion.LookRotation(dir);
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);

            // The turn factor is 20*deltaTime, about a third of the remaining angle per frame at
            // 60 fps.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 20);
        }


        transform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);
    }
}
