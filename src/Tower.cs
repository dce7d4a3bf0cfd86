/*
 * Runs a fixed tower whose stats come from the PlayerPrefs levels under "Tower_" keys. It uses
 * integer math, unlike Soldier, and treats attack speed as a cooldown in seconds that drops by one
 * per level. Update counts the cooldown down and shows the charge in fillImage. Shoot fires only
 * once the cooldown is spent, then resets it, picks the nearest enemy in range and aims the bullet
 * there. The static Upgrade methods save a level and update the Tower found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tower : MonoBehaviour
{
    public Image fillImage;


    public float lookAngle;

    public int damage;
    public int attackSpeed;
    public int attackRange;
    public int health;

    public int damageUpgrade;
    public int attackSpeedUpgrade;
    public int attackRangeUpgrade;
    public int healthUpgrade;

    public int upgradedDamage;
    public int upgradedAttackSpeed;
    public int upgradedAttackRange;
    public int upgradedHealth;

    /// <summary>
    /// Seconds left before the next shot is allowed. Zero or less means the tower is ready.
    /// </summary>
    public float delay;

    public Enemy target;

    public Transform bulletSpawner;

    public GameObject bullet;

    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        damageUpgrade = PlayerPrefs.GetInt("Tower_damageLevel", 0);
        attackSpeedUpgrade = PlayerPrefs.GetInt("Tower_attackSpeedLevel", 0);
        attackRangeUpgrade = PlayerPrefs.GetInt("Tower_attackRangeLevel", 0);
        healthUpgrade = PlayerPrefs.GetInt("Tower_healthLevel", 0);

        // This is integer division, so results can be lower than Soldier's. With damage 10 at
        // level 3, 10/4 is 2, giving 16, where Soldier gets 17.
        upgradedDamage = damage + (damage / (damageUpgrade + 1)) * damageUpgrade;
        // With base 5 at level 2 the cooldown is 3 seconds. At levels equal to or above the base
        // it is zero or less: Update stops counting, and Shoot is never held back by delay.
        upgradedAttackSpeed = attackSpeed - attackSpeedUpgrade;
        upgradedAttackRange = attackRange + (attackRange / (attackRangeUpgrade + 1)) * attackRangeUpgrade;
        upgradedHealth = health + (health / (healthUpgrade + 1)) * healthUpgrade;

        // The tower starts on a full cooldown, so its first shot comes upgradedAttackSpeed seconds
        // in.
        delay = upgradedAttackSpeed;
        
    }

    void Update()
    {

        if (delay > 0)
        {
            delay -= Time.deltaTime;
            // Float division: with a 3-second cooldown and 1 second gone, delay is 2 and the fill
            // is 1-2/3, about 0.33.
            fillImage.fillAmount = 1 - (delay / upgradedAttackSpeed);
        }
    }

    void FindNearestEnemy()
    {
        // Runs the same nearest-first scan as Soldier. The target is replaced only when the
        // nearest enemy is inside range; otherwise the old one is kept.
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

            if (distance < upgradedAttackRange)
            {
                target = nearest;
            }
        }


    }

    public void ApplyDamage(int damage)
    {
        // Damage is applied once; there is no health bar to update here.
        if (upgradedHealth <= 0)
        {
            return;
        }

        upgradedHealth -= damage;

        if (upgradedHealth <= 0)
        {
            // The component is removed after one second and the object after five. The AudioSource
            // plays its assigned clip.
            Destroy(this, 1.0f);

            Destroy(gameObject, 5);


            audioSource.Play();
        }
    }

    void Attack()
    {

        if (upgradedHealth <= 0)
        {
            return;
        }

        FindNearestEnemy();

        if (target != null)
        {
            LookAtTarget();
        }
    }

    void LookAtTarget()
    {
        Vector3 lookDir = target.transform.position - transform.position;
        lookDir.y = 0;

        var rotation = Quaternion.LookRotation(lookDir);
        rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y + lookAngle, rotation.eulerAngles.z);

        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 50);
    }

    public void Shoot()
    {
        // Both a destroyed tower and an unfinished cooldown cause the call to be ignored.
        if (upgradedHealth <= 0 || delay > 0)
        {
            return;
        }

        // The cooldown is reset before the bullet spawns, so one call fires at most one bullet.
        delay = upgradedAttackSpeed;

        GameObject b = Instantiate(bullet, bulletSpawner.position, bulletSpawner.rotation);
        b.GetComponent<Bullet>().damage = upgradedDamage;

        // The target is refreshed at the moment of firing, not only when Attack runs.
        FindNearestEnemy();

        if (target != null)
        {
            b.GetComponent<Bullet>().SetTarget(target.chest);
        }
    }

    public static void UpgradeDamage()
    {
        int lvl = GetDamageUpgradeLevel();
        lvl = lvl + 1;
        PlayerPrefs.SetInt("Tower_damageLevel", lvl);
        Save();

        // Requires a Tower in the scene; only the one FindObjectOfType returns is updated.
        Tower tower = FindObjectOfType<Tower>();

        tower.damageUpgrade = tower.damageUpgrade + 1;
        tower.upgradedDamage = tower.damage + (tower.damage / (tower.damageUpgrade + 1)) * tower.damageUpgrade;

    }

    public static void UpgradeHealth()
    {
        int lvl = GetHealthUpgradeLevel();
        lvl = lvl + 1;
        PlayerPrefs.SetInt("Tower_healthLevel", lvl);
        Save();

        // For base health 100, going from level 1 to 2 adds (100/3)*2 - (100/2)*1 = 66-50 = 16.
        // The base term cancels, so it is left out of both sums.
        Tower tower = FindObjectOfType<Tower>();

        tower.healthUpgrade = tower.healthUpgrade + 1;
        // Adds what the new level's sum adds to the last one's, keeping the damage taken.
        tower.upgradedHealth = tower.upgradedHealth + (tower.health / (tower.healthUpgrade + 1)) * tower.healthUpgrade
                - (tower.health / tower.healthUpgrade) * (tower.healthUpgrade - 1);
    }

    public static void UpgradeAttackSpeed()
    {
        int lvl = GetAttackSpeedUpgradeLevel();
        lvl = lvl + 1;
        PlayerPrefs.SetInt("Tower_attackSpeedLevel", lvl);
        Save();

        Tower tower = FindObjectOfType<Tower>();

        tower.attackSpeedUpgrade = tower.attackSpeedUpgrade + 1;
        // Takes one second off the cooldown, matching Start's base minus level.
        tower.upgradedAttackSpeed = tower.upgradedAttackSpeed - 1;

        // Restarting the cooldown at its new length also pushes the next shot back.
        tower.delay = tower.upgradedAttackSpeed;
    }

    public static void UpgradeAttackRange()
    {
        int lvl = GetAttackRangeUpgradeLevel();
        lvl = lvl + 1;
        PlayerPrefs.SetInt("Tower_attackRangeLevel", lvl);
        Save();

        Tower tower = FindObjectOfType<Tower>();

        tower.attackRangeUpgrade = tower.attackRangeUpgrade + 1;
        // For base range 10, level 1 gives 10/2*1 = 5 extra, so the range becomes 15.
        tower.upgradedAttackRange = tower.attackRange + (tower.attackRange / (tower.attackRangeUpgrade + 1)) * tower.attackRangeUpgrade;
    }

    /// <summary>
    /// Each getter returns 0 when the key has never been set.
    /// </summary>
    public static int GetHealthUpgradeLevel()
    {
        return PlayerPrefs.GetInt("Tower_healthLevel", 0);
    }

    public static int GetAttackRangeUpgradeLevel()
    {
        return PlayerPrefs.GetInt("Tower_attackRangeLevel", 0);
    }

    public static int GetAttackSpeedUpgradeLevel()
    {
        return PlayerPrefs.GetInt("Tower_attackSpeedLevel", 0);
    }

    public static int GetDamageUpgradeLevel()
    {
        return PlayerPrefs.GetInt("Tower_damageLevel", 0);
    }

    private static void Save()
    {
        // Writes all PlayerPrefs changes to disk.
        PlayerPrefs.Save();
    }



}
