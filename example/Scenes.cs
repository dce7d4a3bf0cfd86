/*
 * Scenes are built from code rather than loaded from assets. Register hands SceneManager one
 * builder per scene name, in the order Privacy, MainMenu, LevelSelection, PlayScene, and creates a
 * SceneLoader object that outlives scene loads. Each builder composes objects through Make, Label,
 * Button and MakeScreen, then fills the scripts' fields directly with the objects it just made.
 * Anything a field needs must be built before it is assigned. In BuildPlayScene, for example, the
 * bullet prefabs come before the soldiers and tower that take them, and the ten enemy kinds come
 * before the thirty level prefabs that share them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, as the editor's scenes and prefabs hold them: just the
/// objects, components and field values that the scripts read. No art: sprites and clips are blank
/// placeholders. A prefab is an inactive object of the scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program calls this before Application.LoadLevel(0), so the builders must be registered
    /// before any level is requested.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Privacy", BuildPrivacy);
        SceneManager.AddScene("MainMenu", BuildMainMenu);
        SceneManager.AddScene("LevelSelection", BuildLevelSelection);
        SceneManager.AddScene("PlayScene", BuildPlayScene);

        // The loader is inactive and kept across loads by DontDestroyOnLoad. It is stored under
        // the path "SceneLoader", so Resources.Load can hand it out, and its Loading label is a
        // child with the text "Loading...".
        GameObject loader = Make("SceneLoader", null, false);
        loader.AddComponent<SceneLoader>().loading = Label(loader.transform, "Loading", "Loading...").gameObject;
        Object.DontDestroyOnLoad(loader);
        Resources.Add("SceneLoader", loader);
    }

    /// <summary>
    /// Passing active false is how a prefab is made. The position is local to the parent, and with
    /// no parent it is the world position. It defaults to the zero vector.
    /// </summary>
    private static GameObject Make(string name, Transform parent = null, bool active = true, Vector3 position = default(Vector3))
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// The Text is put on a new object of its own, so PrintScreen lists it by that object's name,
    /// for example "Title: Main menu".
    /// </summary>
    private static Text Label(Transform parent, string name, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// An Image is always added beside the Button. A null onClick leaves the button with no
    /// listener, as for the level buttons, ContinueButtonOff and the rewarded button. A caption
    /// becomes a child label named name + "Label", so "PlayButton" shows up as "PlayButtonLabel:
    /// Play".
    /// </summary>
    private static Button Button(Transform parent, string name, UnityAction onClick, string caption = null)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.gameObject.AddComponent<Image>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        if (caption != null)
        {
            Label(button.transform, name + "Label", caption);
        }
        return button;
    }

    /// <summary>
    /// The privacy panel and the loading panel both start inactive. Every button here is a child of
    /// the panel, so none of them is found by name until the panel is active.
    /// </summary>
    private static void BuildPrivacy()
    {
        privacyscripts privacy = Make("privacyscripts").AddComponent<privacyscripts>();
        privacy.gameObject.AddComponent<Toggle>();
        privacy.privacypanelgo = Make("PrivacyPanel", null, false);
        Transform panel = privacy.privacypanelgo.transform;
        Label(panel, "PrivacyText", "We show ads and keep your progress on this device. Read the policy and accept to go on.");
        Button(panel, "PolicyButton", privacy.privacypolicyread, "Privacy policy");

        // AcceptBox calls change.btnclick, and both continue buttons are given to Buttonchange as
        // objects. Only ContinueButton has a listener, privacy.onnextlevelnew.
        Buttonchange change = Make("Buttonchange").AddComponent<Buttonchange>();
        Button(panel, "AcceptBox", change.btnclick, "I accept");
        change.continuebtngo = Button(panel, "ContinueButton", privacy.onnextlevelnew, "Continue").gameObject;
        change.continuebtngotwo = Button(panel, "ContinueButtonOff", null, "Continue (accept first)").gameObject;

        privacy.loadingpanelnew = Make("LoadingPanel", null, false);
        Label(privacy.loadingpanelnew.transform, "LoadingText", "Loading...");

        Make("adInitialize").AddComponent<adInitialize>();

        GameObject audio = Make("AudioManager");
        audio.AddComponent<AudioSource>();
        AudioManager sounds = audio.AddComponent<AudioManager>();
        // The four clips are empty AudioClip objects with nothing to play.
        sounds.buttonClick = new AudioClip();
        sounds.tabClick = new AudioClip();
        sounds.animationIn = new AudioClip();
        sounds.animationOut = new AudioClip();
    }

    private static void BuildMainMenu()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        Label(menu.transform, "Title", "Main menu");
        // PlayButton also gets a ButtonSound. MorePanel is a child of the menu and starts
        // inactive.
        Button(menu.transform, "PlayButton", menu.Play, "Play").gameObject.AddComponent<ButtonSound>();
        menu.morepanelgo = Make("MorePanel", menu.transform, false);
        Label(menu.morepanelgo.transform, "MoreText", "See more games from us?");

        Make("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();

        StarScript stars = Make("StarScript").AddComponent<StarScript>();
        stars.starOn = new Sprite { name = "StarOn" };
        stars.starOff = new Sprite { name = "StarOff" };
        // Each lambda keeps its own n, so Star1 through Star5 call SetStars with 1 through 5.
        // ToArray builds the five buttons right away. Without it the lazy Select would make new
        // buttons each time the sequence was read.
        stars.buttons = Enumerable.Range(1, 5).Select(n => Button(stars.transform, "Star" + n, () => stars.SetStars(n))).ToArray();
        Button(stars.transform, "RateButton", stars.Rate, "Rate");
    }

    private static void BuildLevelSelection()
    {
        LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
        // Three pages of ten buttons: page 0 holds Level1 to Level10, page 1 holds Level11 to
        // Level20, and page 2 holds Level21 to Level30. Only Page1 starts active.
        selection.pages = new GameObject[3];
        for (int page = 0; page < selection.pages.Length; page++)
        {
            selection.pages[page] = Make("Page" + (page + 1), selection.transform, page == 0);
            // The bounds run from page * 10 + 1 to page * 10 + 10. For page 2 that is 21 to 30.
            for (int level = page * 10 + 1; level <= page * 10 + 10; level++)
            {
                // Level buttons get no click listener here. Each one has an empty title label and
                // a lock label that reads "locked".
                LevelButton button = Button(selection.pages[page].transform, "Level" + level, null).gameObject.AddComponent<LevelButton>();
                button.level = level;
                button.titleLabel = Label(button.transform, "Level" + level + "Title", string.Empty);
                button.lockImage = Label(button.transform, "Level" + level + "Lock", "locked").gameObject;
            }
        }
    }

    /// <summary>
    /// The names are derived from the given name: "Pause" gives the object PauseUI with the label
    /// PauseTitle.
    /// </summary>
    private static GameObject MakeScreen(Transform parent, string name, string title, bool active)
    {
        GameObject screen = Make(name + "UI", parent, active);
        Label(screen.transform, name + "Title", title);
        return screen;
    }

    private static void BuildPlayScene()
    {
        // The MainCamera tag is what Camera.main searches for.
        GameObject camera = Make("Main Camera", null, true, new Vector3(85, 60, 180));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>();
        GameObject drag = Make("DragPanel");
        drag.AddComponent<RectTransform>();
        drag.AddComponent<PanelDragBehavior>();

        UIManager ui = Make("UIManager").AddComponent<UIManager>();
        // Only PlayUI starts active. The defeat, victory, upgrade, store and pause screens all
        // start hidden.
        ui.PlayUI = MakeScreen(ui.transform, "Play", "Defend the house", true);
        ui.DefeatUI = MakeScreen(ui.transform, "Defeat", "Defeat", false);
        ui.VictoryUI = MakeScreen(ui.transform, "Victory", "Victory!", false);
        ui.UpgradeUI = MakeScreen(ui.transform, "Upgrade", "Upgrades", false);
        ui.IAP_UI = MakeScreen(ui.transform, "Store", "Store", false);
        ui.PauseUI = MakeScreen(ui.transform, "Pause", "Paused", false);
        ui.PauseUI.AddComponent<PauseDialog>();
        ui.VictoryUI.AddComponent<VictoryDialog>();
        Transform play = ui.PlayUI.transform;
        ui.waveTimeLabel = Label(play, "WaveLabel", string.Empty);

        UpgradeController upgrade = ui.UpgradeUI.AddComponent<UpgradeController>();
        Transform upgradeScreen = ui.UpgradeUI.transform;
        upgrade.image = Make("UpgradePicture", upgradeScreen).AddComponent<Image>();
        // Twenty blank sprites, Upgrade0 to Upgrade19.
        upgrade.images = Enumerable.Range(0, 20).Select(i => new Sprite { name = "Upgrade" + i }).ToArray();
        upgrade.titleLabel = Label(upgradeScreen, "UpgradeName", string.Empty);
        upgrade.upgradeLevel = Label(upgradeScreen, "UpgradeLevel", string.Empty);
        upgrade.costLabel = Label(upgradeScreen, "UpgradeCost", string.Empty);
        upgrade.upgradeButton = Button(upgradeScreen, "UpgradeButton", upgrade.Upgrade, "Upgrade");

        StatsUIController stats = Make("StatsUIController").AddComponent<StatsUIController>();
        stats.coinsLabel = Label(play, "Coins", string.Empty);
        stats.energyLabel = Label(play, "Energy", string.Empty);
        stats.adButton = Button(play, "AdButton", stats.WatchVideo, "Watch a video").gameObject;
        stats.adDelay = 60;

        Make("rewardedbtnssss").AddComponent<rewardedbtnssss>().rewardedbtngo = Button(play, "RewardedButton", null, "Free coins").gameObject;
        Make("FastForward", play).AddComponent<FastForward>();

        // One inactive Bullet prefab is shared by the tower and all four soldier kinds.
        // EnemyBullet is shared by every enemy kind.
        GameObject bullet = Make("Bullet", null, false);
        bullet.AddComponent<Bullet>().speed = 60;
        bullet.AddComponent<BoxCollider>();
        GameObject enemyBullet = Make("EnemyBullet", null, false);
        enemyBullet.AddComponent<EnemyBullet>();
        enemyBullet.AddComponent<BoxCollider>();

        SoldierSpwaner spawner = Make("SoldierSpwaner", null, true, new Vector3(85, 0, 150)).AddComponent<SoldierSpwaner>();
        spawner.cost_archer = 200;
        spawner.cost_rifleman = 300;
        spawner.cost_swordman = 250;
        spawner.cost_spearman = 220;
        spawner.cost_labor = 100;
        // The captions repeat the costs set just above as separate strings. Changing a cost means
        // changing its caption too.
        spawner.button_archer = Button(play, "ArcherButton", spawner.SpawnArcher, "200");
        spawner.button_rifleman = Button(play, "RiflemanButton", spawner.SpawnRifleman, "300");
        spawner.button_swordman = Button(play, "SwordmanButton", spawner.SpawnSwordman, "250");
        spawner.button_spearman = Button(play, "SpearmanButton", spawner.SpawnSpearman, "220");
        spawner.button_labor = Button(play, "WorkerButton", spawner.SpawnLabor, "100");
        // The arguments are damage, attack speed, attack range and health. The archer gets 15
        // damage, range 70 and 100 health.
        spawner.archer = SoldierPrefab(Soldier.Archer, 15, 2, 70, 100, bullet);
        spawner.rifleman = SoldierPrefab(Soldier.Rifleman, 25, 2, 80, 80, bullet);
        spawner.swordman = SoldierPrefab(Soldier.Swordman, 20, 2, 30, 150, bullet);
        spawner.spearman = SoldierPrefab(Soldier.Spearman, 18, 2, 40, 130, bullet);
        // The worker is an inactive prefab of its own, built without Unit. Its GoldBag child is
        // active and sits one unit above it.
        spawner.labor = Make("Worker", null, false);
        spawner.labor.AddComponent<Worker>().gold = Make("GoldBag", spawner.labor.transform, true, new Vector3(0, 1, 0));
        spawner.labor.AddComponent<Animator>();
        spawner.labor.AddComponent<BoxCollider>();

        Tutorial tutorial = Make("Tutorial").AddComponent<Tutorial>();
        // The index starts at -1, before the first of the texts. texts and positions each hold
        // four entries.
        tutorial.currentIndex = -1;
        tutorial.texts = new[] {
            "Buy a worker: he carries gold to the house for coins.",
            "Buy a soldier to guard the house.",
            "Open the upgrades.",
            "Kills pay energy, and energy buys upgrades. Tap OK and the waves come."
        };
        tutorial.textLabel = Label(tutorial.transform, "TutorialText", string.Empty);
        tutorial.arrow = Make("TutorialArrow", tutorial.transform).AddComponent<RectTransform>();
        tutorial.positions = new[] { new Vector2(300, -200), new Vector2(-200, -200), new Vector2(0, 200), new Vector2(0, 0) };
        // The dialog starts inactive. Its OK button calls StepForward.
        tutorial.dialog = Make("TutorialDialog", tutorial.transform, false);
        Button(tutorial.dialog.transform, "TutorialOk", tutorial.StepForward, "OK");

        // The arguments are health, damage and speed. The order matters: LevelPrefab reads index 0
        // as the wolf, 1 as the wolf boss, and so on up to 9 as the elephant boss. Reordering this
        // array swaps the kinds in every level.
        GameObject[] kinds = {
            EnemyPrefab("Wolf", 50, 5, 6, enemyBullet), EnemyPrefab("WolfBoss", 200, 10, 6, enemyBullet),
            EnemyPrefab("Rhino", 120, 8, 4, enemyBullet), EnemyPrefab("RhinoBoss", 400, 15, 4, enemyBullet),
            EnemyPrefab("Cheetah", 40, 4, 9, enemyBullet), EnemyPrefab("CheetahBoss", 160, 8, 9, enemyBullet),
            EnemyPrefab("Bear", 150, 10, 4, enemyBullet), EnemyPrefab("BearBoss", 500, 20, 4, enemyBullet),
            EnemyPrefab("Elephant", 250, 12, 3, enemyBullet), EnemyPrefab("ElephantBoss", 800, 25, 3, enemyBullet)
        };
        LevelsManager levels = Make("LevelsManager", null, true, new Vector3(85, 0, 260)).AddComponent<LevelsManager>();
        // Builds thirty inactive prefabs, Level1 to Level30, and all of them share the same ten
        // enemy prefabs.
        levels.levelPrefabs = Enumerable.Range(1, 30).Select(n => LevelPrefab(n, kinds)).ToArray();

        GameObject points = Make("SpawnPointManager");
        points.AddComponent<SpawnPointManager>();
        string[] kindsOfPoint = { Soldier.Archer, Soldier.Rifleman, Soldier.Swordman, Soldier.Spearman };
        for (int i = 0; i < kindsOfPoint.Length; i++)
        {
            // The four points sit in a row at z 175 with x at 70, 80, 90 and 100, named
            // ArcherPoint, RiflemanPoint, SwordmanPoint and SpearmanPoint.
            SpawnPoint point = Make(kindsOfPoint[i] + "Point", points.transform, true, new Vector3(70 + 10 * i, 0, 175)).AddComponent<SpawnPoint>();
            point.pointName = kindsOfPoint[i];
            point.gameObject.AddComponent<MeshRenderer>();
        }

        GameObject house = Make("House", null, true, new Vector3(85, 0, 140));
        GameObject gold = Make("Gold", null, true, new Vector3(60, 0, 150));
        house.tag = "House";
        gold.tag = "Gold";
        // House and Gold each hold the other and carry the tags House and Gold.
        house.AddComponent<House>().gold = gold;
        gold.AddComponent<Gold>().house = house;
        house.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
        gold.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
        // The trigger is 60 wide and 4 deep, and it lies at z 138, just in front of the house at z
        // 140.
        GameObject defeat = Make("DefeatTrigger", null, true, new Vector3(85, 0, 138));
        defeat.AddComponent<BoxCollider>().size = new Vector3(60, 20, 4);
        defeat.AddComponent<DefeatTrigger>();

        Tower tower = Make("Tower", null, true, new Vector3(85, 10, 145)).AddComponent<Tower>();
        tower.gameObject.AddComponent<AudioSource>();
        tower.damage = 30;
        tower.attackSpeed = 3;
        tower.attackRange = 150;
        tower.health = 200;
        tower.bullet = bullet;
        // The tower's muzzle is a child five units above it. Its fill image is placed on the play
        // screen.
        tower.bulletSpawner = Make("TowerMuzzle", tower.transform, true, new Vector3(0, 5, 0)).transform;
        tower.fillImage = Make("TowerFill", play).AddComponent<Image>();
    }

    // Chest, muzzle, health bar, animator, audio and collider, as soldiers and enemies share them.
    private static GameObject Unit(string name, string shootEvent, out Transform chest, out Transform muzzle, out Image health)
    {
        // The root is inactive, with Chest at (0, 2, 0), Muzzle at (0, 2, 1) and HealthBar/Fill at
        // (0, 5, 0).
        GameObject go = Make(name, null, false);
        chest = Make("Chest", go.transform, true, new Vector3(0, 2, 0)).transform;
        muzzle = Make("Muzzle", go.transform, true, new Vector3(0, 2, 1)).transform;
        health = Make("Fill", Make("HealthBar", go.transform, true, new Vector3(0, 5, 0)).transform).AddComponent<Image>();
        // The animator's event map sends Shoot whenever the shootEvent parameter fires. Soldiers
        // pass "shoot" and enemies pass "attack".
        go.AddComponent<Animator>().events[shootEvent] = "Shoot";
        go.AddComponent<AudioSource>();
        go.AddComponent<BoxCollider>().size = new Vector3(4, 6, 4);
        return go;
    }

    private static GameObject SoldierPrefab(string name, int damage, int attackSpeed, int attackRange, int health, GameObject bullet)
    {
        Soldier soldier = Unit(name, "shoot", out Transform chest, out Transform muzzle, out Image bar).AddComponent<Soldier>();
        soldier.name = name;
        soldier.damage = damage;
        soldier.attackSpeed = attackSpeed;
        soldier.attackRange = attackRange;
        soldier.health = health;
        soldier.bullet = bullet;
        soldier.chest = chest;
        soldier.bulletSpawner = muzzle;
        soldier.healthImage = bar;
        // Only soldiers get a PlacementController, and it is given a Marker child of the soldier.
        soldier.gameObject.AddComponent<PlacementController>().khaanak = Make("Marker", soldier.transform);
        return soldier.gameObject;
    }

    private static GameObject EnemyPrefab(string name, int health, int damage, float speed, GameObject bullet)
    {
        Enemy enemy = Unit(name, "attack", out Transform chest, out Transform muzzle, out Image bar).AddComponent<Enemy>();
        enemy.health = health;
        enemy.damage = damage;
        enemy.speed = speed;
        // Every enemy kind gets the same attack range of 12.
        enemy.attackRange = 12;
        enemy.bullet = bullet;
        enemy.chest = chest;
        enemy.bulletSpawner = muzzle;
        enemy.healthImage = bar;
        return enemy.gameObject;
    }

    // Level n: two waves, one more every ten levels; more and stronger kinds as n grows, and its
    // bosses in the last wave.
    private static GameObject LevelPrefab(int n, GameObject[] kinds)
    {
        EnemySpawner spawner = Make("Level" + n, null, false).AddComponent<EnemySpawner>();
        spawner.wolf = kinds[0];
        spawner.wolfboss = kinds[1];
        spawner.rhino = kinds[2];
        spawner.rhinoboss = kinds[3];
        spawner.cheetah = kinds[4];
        spawner.cheetahboss = kinds[5];
        spawner.bear = kinds[6];
        spawner.bearboss = kinds[7];
        spawner.elephant = kinds[8];
        spawner.elephantboss = kinds[9];
        // There are 2 + (n - 1) / 10 waves: two for levels 1 to 10, three for 11 to 20 and four
        // for 21 to 30.
        spawner.waves = new Wave[2 + (n - 1) / 10];
        for (int i = 0; i < spawner.waves.Length; i++)
        {
            // Only the last wave carries bosses.
            int boss = i == spawner.waves.Length - 1 ? 1 : 0;
            // All divisions are integer divisions. For n = 12, wave 0 has 1 + 4 + 0 = 5 wolves, 2
            // rhinos, 1 cheetah, 1 bear and 0 elephants. The last wave, wave 2, has 7 wolves plus
            // a wolf boss and a rhino boss, but no cheetah boss, since that needs n >= 15.
            spawner.waves[i] = new Wave {
                wait = 15, wolves = 1 + n / 3 + i, rhinos = n / 5, cheetas = n / 7, bears = n / 10, elephants = n / 15,
                wolfboss = n >= 5 ? boss : 0, rhinosboss = n >= 10 ? boss : 0, cheetaboss = n >= 15 ? boss : 0,
                bearboss = n >= 20 ? boss : 0, elephantboss = n >= 25 ? boss : 0
            };
        }
        return spawner.gameObject;
    }
}
