/*
 * Runs a soldier unit that walks to a spawn point and then attacks the nearest enemy in range on a
 * timer. Its stats are base inspector values scaled by upgrade levels kept in PlayerPrefs under
 * its name. The order of calls is Start, which asks SpawnPointManager for a point, then
 * PlacementController walking the soldier there, then Activate. Activate loads the levels,
 * computes the upgraded stats and starts the repeating Attack. Attack only picks a target, aims
 * and triggers the shoot animation, while the public Shoot spawns the bullet. The static Upgrade
 * methods save a level and update every live soldier with that name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Soldier : MonoBehaviour
{
    public const string
            Archer = "Archer",
            Swordman = "Swordman",
            Rifleman = "Rifleman",
            Spearman = "Spearman";

    /// <summary>
    /// With new, this string hides Object.name. It forms the PlayerPrefs keys, such as
    /// "Archer_damageLevel", and is what the static upgrade methods compare with their argument.
    /// </summary>
    public new string name = "Archer";

    /// <summary>
    /// Extra yaw in degrees added on top of the direction to the target when aiming.
    /// </summary>
    public float lookAngle;

    /// <summary>
    /// Base stats are set in the inspector. Combat uses only the upgraded fields below, which stay
    /// zero until Activate runs.
    /// </summary>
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

    public Enemy target;

    public Animator animator;
    public Transform bulletSpawner, effectSpwaner;

    public GameObject bullet, fireEffect;

    public Transform chest;

    public Image healthImage;
    /// <summary>
    /// The upgraded health at activation, used as the denominator of the health bar fill.
    /// </summary>
    private float startHealth;

    private AudioSource audioSource;
    public AudioClip deathSound, fireSound;

    /// <summary>
    /// Kept so the point can be freed on death.
    /// </summary>
    public SpawnPoint targetPoint;

    public void SetSpawnPoint(SpawnPoint point) {
        targetPoint = point;
        // PlacementController walks the soldier to this point and calls Activate when it arrives.
        GetComponent<PlacementController>().targetPoint = point;
    }

    void Start()
    {
        animator = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();

        SpawnPointManager.defaultManager.AllocatePositionTo(this);
    }

    public void Activate() {
        animator.SetTrigger("idle");


        damageUpgrade = PlayerPrefs.GetInt(name + "_damageLevel", 0);
        attackSpeedUpgrade = PlayerPrefs.GetInt(name + "_attackSpeedLevel", 0);
        attackRangeUpgrade = PlayerPrefs.GetInt(name + "_attackRangeLevel", 0);
        healthUpgrade = PlayerPrefs.GetInt(name + "_healthLevel", 0);

        // Each stat is base + base/(level+1)*level, computed in float and then truncated. For
        // damage 10: level 1 gives 10+5=15, and level 3 gives 10+2.5*3=17.5, which becomes 17.
        // Each level adds less, and the result stays under twice the base.
        upgradedDamage = (int)(damage + (damage / (float)(damageUpgrade + 1)) * damageUpgrade);
        upgradedAttackSpeed = (int)(attackSpeed + (attackSpeed / (float)(attackSpeedUpgrade + 1)) * attackSpeedUpgrade);
        upgradedAttackRange = (int)(attackRange + (attackRange / (float)(attackRangeUpgrade + 1)) * attackRangeUpgrade);
        upgradedHealth = (int)(health + (health / (float)(healthUpgrade + 1)) * healthUpgrade);

        startHealth = upgradedHealth;

        // The period is 4/upgradedAttackSpeed seconds, so a speed of 2 attacks every 2 seconds.
        InvokeRepeating("Attack", 4.0f / upgradedAttackSpeed, 4.0f / upgradedAttackSpeed);
    }

    void FindNearestEnemy()
    {
        // Scans a snapshot of EnemySpawner.enemies for the smallest distance, starting from the
        // first entry.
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

            // The target is replaced only when the nearest enemy is strictly inside range.
            // Otherwise, and when there are no enemies, the previous target is kept.
            if (distance < upgradedAttackRange)
            {
                target = nearest;
            }
        }


    }

    public void ApplyDamage(int damage)
    {
        // This guard makes the death handling below run once. Hits on a dead soldier are ignored.
        if (upgradedHealth <= 0) {
            return;
        }

        upgradedHealth -= damage;

        if (healthImage != null) {
            // startHealth is a float, so this is float division: 30 left of 60 gives a fill of
            // 0.5.
            healthImage.fillAmount = upgradedHealth / startHealth;
        }

        if (upgradedHealth <= 0) {
            if (healthImage != null)
            {
                Destroy(healthImage.transform.parent.gameObject, .5f);
            }
            animator.SetTrigger("dead");

            // Removing the component after one second stops its invoked Attack. The object lasts
            // five seconds, which leaves time for the death animation.
            Destroy(this, 1.0f);
            Destroy(chest.gameObject);

            Destroy(gameObject, 5);

            audioSource.PlayOneShot(deathSound);

            // Gives the point back, so a soldier bought later can take it.
            if (targetPoint != null) {
                targetPoint.SetFree();
            }
        }
    }

    void Attack()
    {

        // Attacks still invoked during the one second before the component is removed do nothing.
        if (upgradedHealth <= 0) {
            return;
        }

        FindNearestEnemy();

        if (target != null)
        {
            if (animator != null) {
                // Only the animation trigger is set here; the bullet is created by Shoot.
                animator.SetTrigger("shoot");
            }
            // Aiming happens once per attack, not every frame. At 60 fps the Slerp factor
            // 50*deltaTime is about 0.83, so most of the turn happens in one call.
            LookAtTarget();
        }
    }

    void LookAtTarget()
    {
        Vector3 lookDir = target.transform.position - transform.position;
        // Zeroing y makes the soldier turn only around the vertical axis.
        lookDir.y = 0;

        var rotation = Quaternion.LookRotation(lookDir);
        rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y + lookAngle, rotation.eulerAngles.z);

        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 50);

        if (healthImage != null) {
            // Turns the health bar's parent toward the main camera.
            healthImage.transform.parent.LookAt(Camera.main.transform.position);
        }
    }

    public void Shoot()
    {
        if (upgradedHealth <= 0) {
            return;
        }

        GameObject b = Instantiate(bullet, bulletSpawner.position, bulletSpawner.rotation);
        // Damage is copied when the bullet is fired, so later upgrades don't change bullets
        // already in flight.
        b.GetComponent<Bullet>().damage = upgradedDamage;

        // Without a target, the bullet flies straight along bulletSpawner's rotation.
        if (target != null) {
            b.GetComponent<Bullet>().SetTarget(target.chest);
        }

        audioSource.PlayOneShot(fireSound);

        if (fireEffect != null) {
            Instantiate(fireEffect, effectSpwaner.position, effectSpwaner.rotation);
        }
    }

    public static void UpgradeDamage(string name) {
        // The saved level and each live soldier's own level are incremented separately. A soldier
        // that isn't active yet gets its stats recomputed from the saved level when Activate runs.
        int lvl = GetDamageUpgradeLevel(name);
        lvl = lvl + 1;
        PlayerPrefs.SetInt(name + "_damageLevel", lvl);
        Save(name);

        // Matches soldiers by their name field, across every Soldier in the scene.
        Soldier[] soldiers = FindObjectsOfType<Soldier>();

        foreach (Soldier soldier in soldiers)
        {
            if (soldier.name == name) {
                soldier.damageUpgrade = soldier.damageUpgrade + 1;
                // The same sum as Activate computes from the saved level.
                soldier.upgradedDamage = (int)(soldier.damage + (soldier.damage / (float)(soldier.damageUpgrade + 1)) * soldier.damageUpgrade);
            }
        }
    }

    /// <summary>
    /// For base health 100, going from level 1 to 2 computes a new sum of 166 and an old sum of
    /// 150. A soldier at 120 health therefore rises to 136.
    /// </summary>
    public static void UpgradeHealth(string name)
    {
        int lvl = GetHealthUpgradeLevel(name);
        lvl = lvl + 1;
        PlayerPrefs.SetInt(name + "_healthLevel", lvl);
        Save(name);

        Soldier[] soldiers = FindObjectsOfType<Soldier>();

        foreach (Soldier soldier in soldiers)
        {
            if (soldier.name == name)
            {
                soldier.healthUpgrade = soldier.healthUpgrade + 1;
                // Adds what the new level's sum adds to the last one's, keeping the damage taken.
                soldier.upgradedHealth = soldier.upgradedHealth + (int)(soldier.health + (soldier.health / (float)(soldier.healthUpgrade + 1)) * soldier.healthUpgrade)
                        - (int)(soldier.health + (soldier.health / (float)soldier.healthUpgrade) * (soldier.healthUpgrade - 1));
            }
        }

    }

    /// <summary>
    /// For base speed 2, level 1 gives 3, so the soldier attacks every 4/3 seconds.
    /// </summary>
    public static void UpgradeAttackSpeed(string name)
    {
        int lvl = GetAttackSpeedUpgradeLevel(name);
        lvl = lvl + 1;
        PlayerPrefs.SetInt(name + "_attackSpeedLevel", lvl);
        Save(name);

        Soldier[] soldiers = FindObjectsOfType<Soldier>();

        foreach (Soldier soldier in soldiers)
        {
            if (soldier.name == name)
            {
                soldier.attackSpeedUpgrade = soldier.attackSpeedUpgrade + 1;
                soldier.upgradedAttackSpeed = (int)(soldier.attackSpeed + (soldier.attackSpeed / (float)(soldier.attackSpeedUpgrade + 1)) * soldier.attackSpeedUpgrade);
                // Restarts the repeat with the same 4-second base as Activate.
                soldier.CancelInvoke("Attack");
                soldier.InvokeRepeating("Attack", 4.0f / soldier.upgradedAttackSpeed, 4.0f / soldier.upgradedAttackSpeed);
            }
        }
    }

    /// <summary>
    /// For base range 10, level 1 gives 15. The new range applies from the next FindNearestEnemy.
    /// </summary>
    public static void UpgradeAttackRange(string name)
    {
        int lvl = GetAttackRangeUpgradeLevel(name);
        lvl = lvl + 1;
        PlayerPrefs.SetInt(name + "_attackRangeLevel", lvl);
        Save(name);

        Soldier[] soldiers = FindObjectsOfType<Soldier>();

        foreach (Soldier soldier in soldiers)
        {
            if (soldier.name == name)
            {
                soldier.attackRangeUpgrade = soldier.attackRangeUpgrade + 1;
                soldier.upgradedAttackRange = (int)(soldier.attackRange + (soldier.attackRange / (float)(soldier.attackRangeUpgrade + 1)) * soldier.attackRangeUpgrade);
            }
        }

    }

    /// <summary>
    /// Each getter returns 0 when the key has never been set.
    /// </summary>
    public static int GetHealthUpgradeLevel(string name) {
        return PlayerPrefs.GetInt(name + "_healthLevel", 0);
    }

    public static int GetAttackRangeUpgradeLevel(string name)
    {
        return PlayerPrefs.GetInt(name + "_attackRangeLevel", 0);
    }

    public static int GetAttackSpeedUpgradeLevel(string name)
    {
        return PlayerPrefs.GetInt(name + "_attackSpeedLevel", 0);
    }

    public static int GetDamageUpgradeLevel(string name)
    {
        return PlayerPrefs.GetInt(name + "_damageLevel", 0);
    }

    private static void Save(string name) 
    {
        // Writes all PlayerPrefs changes to disk.
        PlayerPrefs.Save();
    }



}
