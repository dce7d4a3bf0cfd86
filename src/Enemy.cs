/*
 * Drives one attacking unit. On start it registers itself in EnemySpawner.enemies. Each frame it
 * chases a randomly picked Soldier that still has upgradedHealth; once within attackRange it turns
 * to face that Soldier and attacks, and with no such Soldier it walks toward the House. Shoot
 * fires an EnemyBullet at the target's chest. ApplyDamage handles death: it pays energy,
 * decrements GameStats.enemiesToKill and triggers the victory check in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Enemy : MonoBehaviour {

	private AudioSource audioSource;
	public AudioClip attackSound;
	public AudioClip deathSound;   
    public int damage = 5;
	public int health = 50;
	public float attackRange = 5.0f;
	public float rotationDamping = 10.0f;
	public float speed = 5.0f;
	public GameObject bullet;
	public Transform bulletSpawner;
	public Image healthImage;
	public float y;
	public GameObject house;
	/// <summary>
	/// Kept as float so health / startHealth below is a fraction rather than integer division.
	/// </summary>
	private float startHealth;
	public Animator animator;
	public Transform chest;
	public Soldier target;
	/// <summary>
	/// Energy reward for the kill. Start sets it to health divided by a random 5 to 7, and every
	/// hit taken lowers it by one. Example: health 50 and divisor 6 give 8, so a kill on the third
	/// hit pays 5.
	/// </summary>
	private int energy = 5;



	void Start()
    {
		audioSource = GetComponent<AudioSource>();
		startHealth = health;
		house = GameObject.FindGameObjectWithTag("House");
		animator = GetComponent<Animator>();
		// The int overload excludes its maximum, so x is a whole number from 72 to 98.
		transform.position = new Vector3(Random.Range(72, 99), y, transform.position.z);
		energy = health / Random.Range(5, 8);
		EnemySpawner.enemies.Add(this);
	}



    public void ApplyDamage(int damage)
    {
		// A dead enemy ignores further hits, so the death steps below run only once.
		if (health <= 0)
			return;
		
		energy--;
		health -= damage;
		if (healthImage != null)
			healthImage.fillAmount = health / startHealth;
		
		if (health <= 0) {
			
			if (healthImage != null)
				Destroy(healthImage.transform.parent.gameObject, 0.5f);
			
			animator.SetTrigger("dead");
			// Supplies an empty Shoot, so calls by that name still find a receiver once this
			// component is gone.
			gameObject.AddComponent<Workaround>();
			Destroy(this);
			EnemySpawner.enemies.Remove(this);
			Destroy(chest.gameObject);
			// The body stays for 5 seconds so the dead animation can play.
			Destroy(gameObject, 5);
			GameStats.AddEnergy(energy);
			GameStats.enemiesToKill--;
			audioSource.PlayOneShot(deathSound);
		}
	}



    /// <summary>
    /// Runs when Destroy(this) takes effect at death, after enemiesToKill has already been
    /// decremented.
    /// </summary>
    void OnDestroy()
    {
		if (GameStats.enemiesToKill <= 0)
			UIManager.defaultManager.ShowUI(UIType.Victory, true);
	}



	void Update()
    {
		if (health <= 0)
			return;
		
		if (target == null) {
			Soldier[] soldiers = FindObjectsOfType<Soldier> ();
			if (soldiers.Length > 0) {
				// A random Soldier is tried each frame and taken only if its upgradedHealth is
				// above 0; otherwise the enemy retries next frame.
				if (soldiers.Length > 1) {
					
					Soldier soldier = soldiers [Random.Range (0, soldiers.Length)];
					if (soldier.upgradedHealth > 0)
						target = soldier;
				
				} else  {
					if (soldiers [0].upgradedHealth > 0)
						target = soldiers [0];
				}
			}
		}

		if (target != null && Vector3.Distance (target.transform.position, transform.position) > attackRange && health > 0) {

			animator.SetBool ("run", true);
			animator.SetBool ("attack", false);

			Vector3 dir = target.transform.position - transform.position;
			// Flattening y keeps the turn horizontal.
			dir.y = 0;
			Quaternion rotation = Quaternion.LookRotation (dir);
			rotation.eulerAngles = new Vector3 (rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);
			// Eases toward the target direction; at 60 fps with damping 10 it covers about a sixth
			// of the remaining angle per frame.
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationDamping);
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
		
		} else if (target != null && Vector3.Distance (target.transform.position, transform.position) <= attackRange) {
			
			animator.SetBool ("run", false);
			animator.SetBool ("attack", true);

			Vector3 dir = target.transform.position - transform.position;
			dir.y = 0;
			Quaternion rotation = Quaternion.LookRotation (dir);
			rotation.eulerAngles = new Vector3 (rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationDamping);
		
		} else  if (house != null) {
			
			// With no usable Soldier, the enemy heads for the House instead.
			animator.SetBool ("run", true);
			animator.SetBool ("attack", false);
			Vector3 dir = house.transform.position - transform.position;
			dir.y = 0;
			Quaternion rotation = Quaternion.LookRotation (dir);
			rotation.eulerAngles = new Vector3 (rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationDamping);
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
	}




	void Shoot()
    {
		if (health <= 0)
			return;

		GameObject b = Instantiate (bullet, bulletSpawner.position, bulletSpawner.rotation);
		b.GetComponent<EnemyBullet> ().damage = damage;

		// Without a target the bullet flies straight along the spawner's rotation.
		if (target != null)
			b.GetComponent<EnemyBullet> ().SetTarget (target.chest);

		audioSource.PlayOneShot (attackSound);
	}

}
