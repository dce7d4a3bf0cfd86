/*
 * Moves a projectile forward every frame, steering toward an optional target. On touching a
 * Soldier it deals its damage and removes itself, and it expires after 10 seconds in any case.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

	public Transform target;
	public int damage;
	public float speed = 10f;
	public float rotationDamping = 10.0f;
	

    void Start()
    {
		Destroy(gameObject, 10);
	}

    void Update()
    {
		if (target != null) {
			Vector3 dir = target.transform.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation (dir);
			rotation.eulerAngles = new Vector3 (rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationDamping);
		}
		// Forward motion happens with or without a target.
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}


	void LookAtTarget()
    {
		Vector3 lookDir = target.transform.position - transform.position;
		lookDir.y = 0;
		transform.rotation = Quaternion.LookRotation(lookDir);
	}



	public void SetTarget(Transform target)
    {
		this.target = target;
	}



	void OnTriggerEnter(Collider other)
    {
		Soldier soldier = other.GetComponent<Soldier>();
        if (soldier != null)
        {
            soldier.ApplyDamage(damage);
            // Disabling the collider stops further trigger hits before the deferred Destroy takes
            // effect.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(gameObject);
        }

	}


}
