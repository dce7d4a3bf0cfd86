/*
 * Releases enemies from an inspector-set array of Wave entries. Start totals each wave's per-type
 * counts into totalEnemies and sums all waves into GameStats.enemiesToKill, which Enemy lowers on
 * each death. Once the saved tutorial step reaches 4, Update spawns one random enemy every 0.5 to
 * 1.5 seconds, counts NextWaveTime down and shows it on the UI. It advances only when the current
 * wave has nothing left to spawn and the timer is nearly out.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemySpawner : MonoBehaviour {

	public static List<Enemy> enemies;
	public GameObject wolf;
	public GameObject wolfboss;
	public GameObject rhino;
	public GameObject rhinoboss;
	public GameObject cheetah;
	public GameObject cheetahboss;
	public GameObject bear;
	public GameObject bearboss;
	public GameObject elephant;
	public GameObject elephantboss;
	public Wave[] waves;
	public int waveIndex = 0;
	public float NextWaveTime = 0;
	private float nextSpawnTime = 0;



    void Start()
    {
		// Cleared here; each Enemy adds itself in its own Start.
		enemies = new List<Enemy>();
		for (int i = 0; i < waves.Length; i++) {
			waves[i].totalEnemies = waves[i].wolves + waves[i].rhinos + waves[i].cheetas + waves[i].bears + waves[i].elephants + waves[i].wolfboss + waves[i].rhinosboss + waves[i].cheetaboss + waves[i].bearboss + waves[i].elephantboss;
		}
		GameStats.enemiesToKill = 0;
		for (int i = 0; i < waves.Length; i++) {
			GameStats.enemiesToKill += waves[i].totalEnemies;
		}
		nextSpawnTime = Random.Range(1.1f, 3.0f);
		// Reads the second wave's wait, so the array needs at least two waves.
		NextWaveTime = waves[waveIndex + 1].wait;
	}



	void Update()
    {
		// Nothing spawns until the tutorial has reached step 4.
		if (PlayerPrefs.GetInt("tutorial", 0) < 4)
			return;
		
		nextSpawnTime -= Time.deltaTime;
		if (nextSpawnTime <= 0) {
			nextSpawnTime = Random.Range(0.5f, 1.5f);
			if (waves[waveIndex].totalEnemies > 0) {
				SpawnEnemy();
			}
		}

		if (NextWaveTime > 0) {
			NextWaveTime -= Time.deltaTime;
		}
		// The countdown is truncated for display, so 3.9 seconds shows as 3.
		UIManager.defaultManager.waveTimeLabel.text = "Waves: " + (waveIndex + 1) + "/" + waves.Length + " - Next wave in: " + (int)NextWaveTime;

		// The last wave never advances, and a wave with enemies still to spawn holds the switch
		// even after its timer runs out.
		if (NextWaveTime <= 0.5f && waveIndex < waves.Length - 1 && waves[waveIndex].totalEnemies <= 0) {
			NextWave();
		}
	}




	void NextWave()
    {
		if (waveIndex < waves.Length - 1) {
			waveIndex++;
            nextSpawnTime = Random.Range(1f, 4.0f);
			if (waveIndex < waves.Length - 1) 
				NextWaveTime = waves[waveIndex + 1].wait;
			else
				NextWaveTime = 0;
		}
	}




	void SpawnEnemy()
    {
        // The int overload yields 1 to 10, one value per enemy type.
        int n = Random.Range(1, 11);
        switch (n)
        {
            case 1:
			if (waves[waveIndex].wolves > 0) {
				waves[waveIndex].wolves--;
				waves[waveIndex].totalEnemies--;
				Instantiate(wolf, transform.position, transform.rotation);
			}else {
				// When the rolled type is used up, it rerolls. Update calls this only while
				// totalEnemies is above 0, so some type still has a count left for the reroll to
				// find.
				SpawnEnemy();
			}
			break;
		case 2:
			if (waves[waveIndex].rhinos > 0) {
				waves[waveIndex].rhinos--;
				waves[waveIndex].totalEnemies--;
				Instantiate(rhino, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 3:
			if (waves[waveIndex].cheetas > 0) {
				waves[waveIndex].cheetas--;
				waves[waveIndex].totalEnemies--;
				Instantiate(cheetah, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 4:
			if (waves[waveIndex].bears > 0) {
				waves[waveIndex].bears--;
				waves[waveIndex].totalEnemies--;
				Instantiate(bear, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 5:
			if (waves[waveIndex].elephants > 0) {
				waves[waveIndex].elephants--;
				waves[waveIndex].totalEnemies--;
				Instantiate(elephant, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 6:
			if (waves[waveIndex].wolfboss > 0) {
				waves[waveIndex].wolfboss--;
				waves[waveIndex].totalEnemies--;
				Instantiate(wolfboss, transform.position, transform.rotation);
			}else {
				SpawnEnemy();
			}
			break;
		case 7:
			if (waves[waveIndex].rhinosboss > 0) {
				waves[waveIndex].rhinosboss--;
				waves[waveIndex].totalEnemies--;
				Instantiate(rhinoboss, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 8:
			if (waves[waveIndex].cheetaboss > 0) {
				waves[waveIndex].cheetaboss--;
				waves[waveIndex].totalEnemies--;
				Instantiate(cheetahboss, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 9:
			if (waves[waveIndex].bearboss > 0) {
				waves[waveIndex].bearboss--;
				waves[waveIndex].totalEnemies--;
				Instantiate(bearboss, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;
		case 10:
			if (waves[waveIndex].elephantboss > 0) {
				waves[waveIndex].elephantboss--;
				waves[waveIndex].totalEnemies--;
				Instantiate(elephantboss, transform.position, transform.rotation);
			} else {
				SpawnEnemy();
			}
			break;

		}
	}



}
