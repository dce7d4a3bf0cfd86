/*
 * Flies a projectile forward every frame and applies its damage to the first Enemy it touches,
 * then destroys itself. Soldier and Tower create it and set its damage and, through SetTarget, an
 * enemy's chest to steer toward. A bullet with no target keeps flying straight. A bullet that
 * never hits is removed after four seconds.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Transform target;
    public int damage;
    public float speed = 10.0f;
    public float rotationDamping = 10.0f;

    void Start()
    {
        // Destroy with a delay of 4 caps the lifetime at four seconds whether or not anything is
        // hit.
        Destroy(gameObject, 4);
    }

    void FindNearestEnemy()
    {
        Enemy[] enemies = EnemySpawner.enemies.ToArray();

        if (enemies.Length > 0)
        {
            Enemy nearest = enemies[0];
            float distance = Vector3.Distance(transform.position, nearest.transform.position);

            foreach (Enemy e in enemies)
            {
                float d = Vector3.Distance(e.transform.position, transform.position);
                if (d < distance)
                {
                    nearest = e;
                    distance = d;
                }
            }

            if (distance > 50)
            {
                target = nearest.chest;
            }
        }
    }

    void Update()
    {
        if (target != null)
        {
            Vector3 dir = target.transform.position - transform.position;
            var rotation = Quaternion.LookRotation(dir);
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);

            // The Slerp factor is deltaTime times rotationDamping. With damping 10 at 60 fps that
            // is about 0.17, so each frame turns about a sixth of the remaining angle and the path
            // curves toward the target.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
        }

        // Translate works in local space, so forward here is the heading the turn above just set.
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
        Enemy enemy = other.GetComponent<Enemy>();
        // Colliders without an Enemy are ignored and the bullet keeps flying.
        if (enemy != null)
        {
            enemy.ApplyDamage(damage);

            // Destroy takes effect at the end of the frame, so the collider is switched off first
            // to stop further trigger contacts.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(gameObject);
        }
    }
}
