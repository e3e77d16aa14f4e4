/*
 * Builds the level scene as a tree of objects. It makes a UI Root with its camera, then the
 * windows and HUD under the camera, then the map, paths, spawns and tower places under the root.
 * After that it makes prefabs for towers, enemies and effects, and last the _GM object. Every part
 * is created with Make and wired to its scripts by assigning their fields directly: translated
 * labels go to Words, stock counters to InAppScript, and the rest to MoveMap, GetCostOnPanel,
 * GameVars, Navigation and SpawnerAI. Windows are built while active and switched off once filled.
 * Creation order matters wherever other code looks up children by index.
 */
using UnityEngine;

/// <summary>
/// The level layout, built for every scene name but "Menu". UI Root local (x, y) is screen pixel
/// (x + 512, y + 384) while the camera is at 0. The first path crosses from the left edge to the
/// right; the TowerPlace at (-220, -50) sits beside its upward stretch at x -200, so a Tower5 there
/// (placed 20 to the right, 100 x 50) stands in the enemies' way.
/// </summary>
public static class LevelScene
{
    public static void Build()
    {
        GameObject root = Make.Root();
        Words words = root.GetComponent<Words>();
        InAppScript gems = root.GetComponent<InAppScript>();
        // Make.Root creates the camera as the root's first child, so child 0 is the camera.
        GameObject cam = root.transform.GetChild(0).gameObject;

        // Under the camera: the windows, the camera's edges and the HUD.
        GameObject black = Make.Obj("BlackScreen", cam);
        // Covers the full 1024 x 768 screen; like the windows below, it is filled first and then
        // hidden.
        Make.Sprite(black, "black", 1024, 768);
        black.AddComponent<TweenColor>();
        black.SetActive(false);

        GameObject lose = Make.Obj("LoseWindow", cam);
        Make.Audio(lose, "lose");
        // Labels that carry translated text are stored on Words, while the HUD value labels go to
        // GameVars further down.
        words.Lose = Make.Label("LoseLabel", lose, 0, 100);
        Make.Button("Menu", lose, -100, -100);
        Make.Button("Restart", lose, 100, -100);
        lose.SetActive(false);

        GameObject win = Make.Obj("VictoryWindow", cam);
        win.AddComponent<UITexture>();
        Make.Audio(win, "victory");
        words.Win = Make.Label("WinLabel", win, 0, 150);
        var stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The stars sit at x -100, 0 and 100, and the array is handed to GameVars.Stars.
            stars[i] = Make.Obj("Star" + (i + 1), win, -100 + 100 * i, 50);
            stars[i].AddComponent<Animator>();
        }
        Make.Button("Menu", win, -150, -100);
        Make.Button("Restart", win, 0, -100);
        Make.Button("Next", win, 150, -100);
        win.SetActive(false);

        // Found by name before the lose window shows, so it lives outside it.
        Make.Label("PassedWaves", cam, 0, 200);
        // At ±512 these mark the screen's left and right edges while the camera is at 0; MoveMap
        // gets them as CamEdges.
        GameObject camLeft = Make.Obj("CamEdgeLeft", cam, -512, 0);
        GameObject camRight = Make.Obj("CamEdgeRight", cam, 512, 0);

        // Bottom panel: the tower buttons, each with its price label as its first grandchild.
        GameObject panel = Make.Obj("Panel", cam, 0, -330);
        Make.Sprite(panel, "panel", 1024, 100);
        GameObject helpArrow = Make.Obj("HelpArrow1", cam, -450, -260);
        // The help arrow is a child of the camera, not of the panel whose button points to it.
        Make.Button("PanelButton", panel, -450, 0).HelpArrow = helpArrow;
        GameObject panelArrow = Make.Obj("PanelHelpArrow", panel, -220, 70);
        var towerButtons = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Buttons stand 110 apart from x -220, so TowerButton1 to 6 sit at -220, -110, 0, 110,
            // 220 and 330. The array keeps that order for GetCostOnPanel.
            GameObject button = Make.Obj("TowerButton" + (i + 1), panel, -220 + 110 * i, 0);
            button.tag = "towerbutton";
            Make.Sprite(button, "tower_button" + (i + 1), 100, 80);
            Make.Box(button, 100, 80);
            button.AddComponent<TurretMenu>();
            Make.Label("Cost", Make.Obj("Price", button, 0, -30), 0, 0);
            towerButtons[i] = button;
        }

        // Top bar: the HUD labels and the time buttons.
        GameObject info = Make.Obj("InfoPanel", cam, -250, 330);
        // Child positions add to the panel's (-250, 330). For example, LevelText at local 300 ends
        // at x 50 under the camera, which is screen pixel 562.
        UILabel life = Make.Label("LifeText", info, -200, 0);
        UILabel money = Make.Label("MoneyText", info, -100, 0);
        UILabel wave = Make.Label("WaveText", info, 0, 0);
        UILabel waveNumber = Make.Label("WaveNumberText", info, 0, -30);
        UILabel enemies = Make.Label("EnemiesNumText", info, 100, 0);
        UILabel speed = Make.Label("SpeedText", info, 200, 0);
        UILabel levelName = Make.Label("LevelText", info, 300, 0);
        words.LevelNextWave = Make.Label("NextWaveLabel", info, 0, 30);
        words.Wave = Make.Label("WaveLabel", info, 0, -60);
        words.LastWave = Make.Label("LastWaveLabel", info, 0, -90);
        words.EnemiesCount = Make.Label("EnemiesCountLabel", info, 100, 30);
        words.TimeSpeed = Make.Label("TimeSpeedLabel", info, 200, 30);
        words.Level = Make.Label("LevelLabel", info, 300, 30);
        words.Infinite = Make.Label("InfiniteLabel", info, 300, -30);
        Menu nextWave = Make.Button("NextWave", info, -200, -60);
        nextWave.GetComponent<UISprite>().color = Color.grey;
        GameObject nextWaveArrow = Make.Obj("NextWaveHelpArrow", info, -200, -100);
        Make.Button("Pause", info, 400, -60);
        // Fast and Slow differ only in timeOffset, +1 and -1.
        Make.Button("Fast", info, 200, -60).timeOffset = 1;
        Make.Button("Slow", info, 100, -60).timeOffset = -1;
        Menu help = Make.Button("Help", info, 300, -60);

        // Right bar: gems, the shop and the power-ups with their cooldown fill and stock.
        GameObject shop = Make.Shop(cam, words);
        // The Shop button is a child of the shop window itself, so it is hidden whenever the
        // window is.
        Make.Button("Shop", shop, 0, -330).ShopWindow = shop;
        GameObject small = Make.Obj("SmallInfoPanel", cam, 420, 150);
        Make.Button("SmallPanelButton", small, -100, 0);
        Menu purchase = Make.Button("PurchaseButton", small, 0, 150);
        purchase.ShopWindow = shop;
        // InAppScript takes its labels as arrays; in this scene each array holds one label.
        gems.CrystalLabel = new[] { Make.Label("GemCount", small, 0, 110) };
        GameObject bonusSounds = Make.Obj("BonusSounds", root);
        Make.Audio(Make.Obj("FreezeSound", bonusSounds), "freeze");
        Make.Audio(Make.Obj("AuraSound", bonusSounds), "aura");
        // Ice and aura share the BonusSounds object. The bomb button gets none, and is given the
        // bomb radius further down.
        Menu ice = Bonus("BonusIce", small, 60, out gems.FreezesLabel);
        ice.BonusSoundGameObject = bonusSounds;
        Menu aura = Bonus("BonusAura", small, 0, out gems.AurasLabel);
        aura.BonusSoundGameObject = bonusSounds;
        Menu bomb = Bonus("BonusBomb", small, -60, out gems.BombLabel);
        Menu reset = Make.Button("ResetCooldowns", small, 0, -120);
        // ResetCooldowns holds the three power-up buttons in ice, aura, bomb order.
        reset.PowerUpButtons = new[] { ice.gameObject, aura.gameObject, bomb.gameObject };
        words.ResetTextLabel = Make.Label("ResetTextLabel", reset.gameObject, 0, 0);

        // Starting at y 800 places the pause window above the visible range of ±384.
        GameObject pause = Make.Obj("PauseWindow", cam, 0, 800);
        pause.AddComponent<Animator>();
        pause.AddComponent<UIAnimations>();
        words.Pause = Make.Label("PauseLabel", pause, 0, 100);
        Make.Button("Resume", pause, 0, 0);
        Make.Button("Menu", pause, -150, -100);
        Make.Button("Restart", pause, 150, -100);

        GameObject tutorial = Make.Obj("TutorialWindow", cam);
        GameObject tutorialBlack = Make.Obj("BlackScreen", tutorial);
        Make.Sprite(tutorialBlack, "black", 1024, 768);
        tutorialBlack.AddComponent<TweenColor>();
        words.Tutorial = Make.Label("TutorialLabel", tutorial, 0, 300);
        var pages = new GameObject[3];
        for (int i = 0; i < 3; i++) pages[i] = Make.Obj("Page" + (i + 1), tutorial);
        words.TutorialStep1 = Make.Label("Step1Label", pages[0], 0, 200);
        words.TutorialPage1 = Make.Label("Page1Text1", pages[0], 0, 100);
        words.TutorialPage1_2 = Make.Label("Page1Text2", pages[0], 0, 0);
        words.TutorialStep2 = Make.Label("Step2Label", pages[1], 0, 200);
        words.TutorialPage2_1 = Make.Label("Page2Text1", pages[1], 0, 100);
        words.TutorialPage2_2 = Make.Label("Page2Text2", pages[1], 0, 50);
        words.TutorialPage2_3 = Make.Label("Page2Text3", pages[1], 0, 0);
        words.TutorialPage2_4 = Make.Label("Page2Text4", pages[1], 0, -50);
        words.TutorialStep3 = Make.Label("Step3Label", pages[2], 0, 200);
        words.TutorialPage3_1 = Make.Label("Page3Text1", pages[2], 0, 100);
        words.TutorialPage3_2 = Make.Label("Page3Text2", pages[2], 0, 50);
        words.TutorialPage3_3 = Make.Label("Page3Text3", pages[2], 0, 0);
        // Only Page1 stays active, and the whole tutorial window is hidden at the end.
        pages[1].SetActive(false);
        pages[2].SetActive(false);
        help.TutorialWindow = tutorial;
        Make.Button("Close", tutorial, 400, -300).TutorialWindow = tutorial;
        // NextPage and PrevPage share one pages array, so both step through the same three pages.
        foreach (Menu page in new[] { Make.Button("NextPage", tutorial, 200, -300), Make.Button("PrevPage", tutorial, -200, -300) })
        {
            page.TutorialWindow = tutorial;
            page.TutorialPages = pages;
        }
        tutorial.SetActive(false);

        // The map: background, paths, spawn points and tower places, all right under UI Root.
        GameObject back = Make.Obj("Background", root);
        // The box is 1224 wide, 200 more than the screen, so its edges at ±612 stand 100 beyond
        // the camera edges at ±512. MoveMap receives both pairs of edges.
        Make.Box(back, 1224, 768);
        MoveMap map = back.AddComponent<MoveMap>();
        map.cam = cam.GetComponent<Camera>();
        map.BombSound = Make.Audio(back, "bomb");
        map.BackEdges = new[] { Make.Obj("BackEdgeLeft", back, -612, 0), Make.Obj("BackEdgeRight", back, 612, 0) };
        map.CamEdges = new[] { camLeft, camRight };

        // Points are (x, y) pairs in root-local pixels. spawn1Way's first point (-400, -200) lines
        // up with Spawn1 at y -200, and spawn2Way's first point with Spawn2 at y -260.
        Path(root, "spawn1Way", -400, -200, -200, -200, -200, 100, 200, 100, 200, -150, 600, -150);
        Path(root, "spawn2Way", -400, -260, 100, -260, 200, -150, 600, -150);
        Path(root, "flyingWay", -400, 200, 0, 250, 600, 200);
        // Spawns at x -560 lie left of the camera edge at -512, outside the screen.
        Make.Obj("Spawn1", root, -560, -200).tag = "spawn";
        Make.Obj("Spawn2", root, -560, -260).tag = "spawn";
        // Four places, each with a 46 x 46 collider to click, a sprite and a build sound.
        foreach (Vector2 p in new[] { new Vector2(-260, -150), new Vector2(-220, -50), new Vector2(0, 0), new Vector2(300, -50) })
        {
            GameObject place = Make.Obj("TowerPlace", root, p.x, p.y);
            place.tag = "towerplace";
            Make.Box(place, 46, 46);
            Make.Sprite(place, "towerspot", 46, 46);
            Make.Audio(place, "build");
        }

        // The bomb starts hidden at y 450, above the screen. BombRadius is the same object on
        // MoveMap and on the bomb button.
        map.Bomb = Make.Obj("Bomb", root, 0, 450);
        map.Bomb.SetActive(false);
        map.BombRadius = Make.Obj("BombRadius", root);
        map.BombRadius.SetActive(false);
        bomb.BombRadius = map.BombRadius;
        map.BombAnimation = Make.Obj("BombAnimation", root);
        map.BombAnimation.AddComponent<UI2DSprite>();
        map.BombAnimation.SetActive(false);

        GameObject bonfire = Make.Obj("Bonfire", root, 450, -250);
        Make.Sprite(bonfire, "man_fire1", 40, 60);
        bonfire.AddComponent<fireAnimation>();

        // A null parent leaves these sound objects at the scene root, outside UI Root and its
        // scale.
        GameObject enemySound = Make.Obj("enemySound", null);
        Make.Audio(enemySound, "enemies").loop = true;
        enemySound.AddComponent<EnemySound>();
        Make.Audio(Make.Obj("deathSound", null), "death");

        // Prefabs: outside the scene, copied by Instantiate.
        GameObject radius = Player.Prefab("Radius");
        Make.Sprite(radius, "radius", 10, 10);
        GameObject updateRadius = Player.Prefab("UpdateRadius");
        Make.Sprite(updateRadius, "radius_new", 10, 10);
        GameObject reloadBar = Player.Prefab("reloadBar");
        GameObject infoWindow = InfoWindowPrefab(updateRadius);
        var towers = new GameObject[6];
        // prices[i] is the price of Tower(i + 1), so Tower1 costs 50, Tower3 150 and Tower6 90.
        float[] prices = { 50, 75, 150, 45, 50, 90 };
        for (int i = 0; i < 6; i++) towers[i] = Tower(i + 1, prices[i], root, infoWindow, radius, reloadBar);

        GameObject iceColb = Player.Prefab("IceColb");
        Make.Sprite(iceColb, "ice", 30, 40);
        GameObject boom = Player.Prefab("BoomAnimation");
        boom.AddComponent<UI2DSprite>();
        var enemyPrefabs = new GameObject[14];
        // All 14 enemy prefabs share one IceColb prefab and one BoomAnimation prefab.
        for (int i = 0; i < 14; i++) enemyPrefabs[i] = Enemy(i + 1, iceColb, boom);
        GameObject coin = Player.Prefab("coin");
        Make.Sprite(coin, "coin", 30, 30);
        coin.AddComponent<AddMoney>().PriceLabel = Make.Label("Label", coin, 0, 20);

        // Towers and tower buttons are given in the same order, index i for Tower i + 1.
        GetCostOnPanel costs = panel.AddComponent<GetCostOnPanel>();
        costs.Towers = towers;
        costs.TowerButtons = towerButtons;

        // The game manager last: its Awake finds the paths and places built above.
        GameObject gm = Make.Obj("_GM", null);
        // The manager gets an AudioSource with no clip.
        Make.Audio(gm, null);
        GameVars vars = gm.AddComponent<GameVars>();
        vars.Towers = towers;
        vars.Stars = stars;
        // Both side panels, the bottom one and the right one, are handed over together.
        vars.disableObjects = new[] { panel, small };
        vars.NextWaveButton = nextWave.gameObject;
        vars.NextWaveHelpArrow = nextWaveArrow;
        vars.PanelHelpArrow = panelArrow;
        vars.Coin = coin;
        vars.Music = new[] { new AudioClip("level_music1"), new AudioClip("level_music2") };
        vars.AmbientClip = new AudioClip("ambient");
        vars.ErrorSound = new AudioClip("error");
        vars.LifeText = life;
        vars.MoneyText = money;
        vars.WaveText = wave;
        vars.WaveNumberText = waveNumber;
        vars.EnemiesNumText = enemies;
        vars.SpeedText = speed;
        vars.LevelText = levelName;
        vars.panel = panel;
        vars.BaseSprites = Make.Sprites("base1", "base2");
        Navigation nav = gm.AddComponent<Navigation>();
        nav.pauseWindow = pause;
        nav.TutorialWindow = tutorial;
        // An empty array rather than null, since this scene has no level buttons.
        nav.LevelButtons = new GameObject[0];
        nav.PanelButtonImages = Make.Sprites("panel_open", "panel_closed");
        gm.AddComponent<SpawnerAI>().Enemies = enemyPrefabs;
    }

    /// <summary>A path object with numbered points, made last first so that GameVars must sort them.</summary>
    static void Path(GameObject root, string name, params float[] xy)
    {
        GameObject path = Make.Obj(name, root);
        // Points are made last first; for example, six numbers give children point3, point2,
        // point1 in that order. An odd trailing number is dropped by the integer division.
        for (int i = xy.Length / 2 - 1; i >= 0; i--) Make.Obj("point" + (i + 1), path, xy[2 * i], xy[2 * i + 1]);
    }

    /// <summary>A power-up button with its cooldown fill and its stock label.</summary>
    static Menu Bonus(string name, GameObject parent, float y, out UILabel[] count)
    {
        Menu button = Make.Button(name, parent, 0, y);
        GameObject reload = Make.Obj("Reload", button.gameObject);
        button.ReloadImage = Make.Sprite(reload, "reload", 50, 50);
        // The cooldown fill starts empty.
        button.ReloadImage.fillAmount = 0;
        // The stock label goes back through count as a one-element array, the form InAppScript
        // takes.
        count = new[] { Make.Label("Count", button.gameObject, 30, -20) };
        return button;
    }

    /// <summary>
    /// The tower info window: child 2 is BackUpdate, whose first child is the price label.
    /// </summary>
    static GameObject InfoWindowPrefab(GameObject updateRadius)
    {
        GameObject info = Player.Prefab("info");
        info.AddComponent<Animator>();
        // Creation order fixes the child indices: LvlText 0, BackDestroy 1, BackUpdate 2. A new
        // child created before BackUpdate would shift it.
        UILabel lvl = Make.Label("LvlText", info, 0, 80);
        GameObject sell = Make.Obj("BackDestroy", info, -80, 0);
        Make.Box(sell, 80, 80);
        sell.AddComponent<TurretMenu>().TowerSpot = new Sprite("towerspot");
        // CurrentTower ends up at TowerSpot/CurrentTower under BackDestroy, the path that
        // FindChild reads below.
        Make.Sprite(Make.Obj("CurrentTower", Make.Obj("TowerSpot", sell)), "", 80, 70);
        GameObject upgrade = Make.Obj("BackUpdate", info, 80, 0);
        Make.Sprite(upgrade, "upgrade", 80, 80);
        Make.Box(upgrade, 80, 80);
        Make.Label("UpgradeText", upgrade, 0, -30);
        GameObject spot = Make.Obj("TowerSpot", upgrade);
        UISprite next = Make.Sprite(Make.Obj("UpdateTower", spot), "", 80, 70);
        GameObject cost = Make.Obj("UpgradeCost", upgrade, -20, -30);
        GameObject stats = Make.Obj("StatsWindow", info, 0, 150);
        // The upgrade area and InfoWindow both get the stats window, which is hidden before the
        // prefab is returned.
        upgrade.AddComponent<TurretMenu>().StatsWindow = stats;

        InfoWindow window = info.AddComponent<InfoWindow>();
        window.StatsWindow = stats;
        window.UpdateRadius = updateRadius;
        window.TowerSpot = spot;
        window.UpdateCost = cost;
        window.AttackLabel = Make.Label("AttackLabel", stats, 0, 30);
        window.DistanceLabel = Make.Label("DistanceLabel", stats, 0, 0);
        window.AmmoLabel = Make.Label("AmmoLabel", stats, 0, -30);
        window.UpdateTowerSprite = next;
        window.CurrentTowerSprite = sell.transform.FindChild("TowerSpot/CurrentTower").GetComponent<UISprite>();
        stats.SetActive(false);
        return info;
    }

    /// <summary>
    /// Tower N: TurretHP comes before TurretAI so that the level-1 stats are in place when TurretAI
    /// takes its clip size; TowerPrice is the level-1 price that TurretHP also sets.
    /// </summary>
    static GameObject Tower(int n, float price, GameObject root, GameObject info, GameObject radius, GameObject reloadBar)
    {
        GameObject tower = Player.Prefab("Tower" + n);
        Make.Sprite(tower, "tower" + n + "1", 110, 110);
        // Tower5 alone gets a 100 x 50 collider; every other tower gets 80 x 80.
        if (n == 5) Make.Box(tower, 100, 50);
        else Make.Box(tower, 80, 80);
        // Each tower has two AudioSources, the shot sound added before the level-up sound.
        Make.Audio(tower, "shot" + n);
        Make.Audio(tower, "levelup");
        // Only towers 1, 4 and 6 get a sprite animation.
        if (n == 1 || n == 4 || n == 6) tower.AddComponent<UISpriteAnimation>();
        GameObject fire = Make.Obj("Fire", tower, 0, 40);
        Make.Sprite(fire, "fire" + n, 20, 20);
        GameObject bullet = Make.Obj("Bullet", tower, 0, 40);
        Make.Sprite(bullet, "bullet" + n, 10, 30);
        BulletAI shot = bullet.AddComponent<BulletAI>();
        GameObject spot = Make.Obj("spot", tower);
        Make.Sprite(spot, "green_spot", 60, 60);
        GameObject aura = Make.Obj("BonusAura", tower);
        aura.SetActive(false);

        TurretHP hp = tower.AddComponent<TurretHP>();
        hp.towerType = n;
        hp.TurretLevel = 1;
        hp.CurrentFire = fire;
        hp.CurrentBullet = bullet;
        // Every per-level array here has six entries; for all towers but Tower3, all six bullets
        // are the same Bullet child.
        hp.Bullets = new[] { bullet, bullet, bullet, bullet, bullet, bullet };
        hp.TurretImages = Make.Sprites("tower" + n + "1", "tower" + n + "2", "tower" + n + "3", "tower" + n + "4", "tower" + n + "5", "tower" + n + "6");
        hp.BulletImages = Make.Sprites("bullet" + n, "bullet" + n + "_2", "bullet" + n + "_3", "bullet" + n + "_4", "bullet" + n + "_5", "bullet" + n + "_6");
        hp.FireImages = Make.Sprites("fire" + n, "fire" + n + "_2", "fire" + n + "_3", "fire" + n + "_4", "fire" + n + "_5", "fire" + n + "_6");
        // Six zero vectors.
        hp.FirePositions = new Vector2[6];
        hp.LevelUpSounds = new[] { new AudioClip("levelup1"), new AudioClip("levelup2"), new AudioClip("levelup3"), new AudioClip("levelup4"), new AudioClip("levelup5"), new AudioClip("levelup6") };

        TurretAI ai = tower.AddComponent<TurretAI>();
        ai.Fire = fire;
        ai.Bullet = bullet;
        ai.reloadBar = reloadBar;
        ai.BonusAura = aura;
        ai.TowerPrice = price;
        // The bullet links back to the TurretAI that owns it; speed 3 is set on this bullet only.
        shot.tower = ai;
        shot.speed = 3;
        if (n == 3)
        {
            GameObject flame = Make.Obj("Bullet1", tower, 0, 40);
            Make.Sprite(flame, "fire_double", 10, 30);
            BulletAI flameShot = flame.AddComponent<BulletAI>();
            flameShot.tower = ai;
            // Tower3 adds a Bullet1 child and keeps its ordinary bullet only as the first of the
            // six entries.
            hp.Bullets = new[] { bullet, flame, flame, flame, flame, flame };
        }

        TurretMenu menu = tower.AddComponent<TurretMenu>();
        menu.TowerSpot = new Sprite("towerspot");
        menu.TowerSprite = new Sprite("tower_base");
        menu.GreenRedSpots = Make.Sprites("green_spot", "red_spot");
        // Every tower's TurretMenu shares the one info window prefab and the one radius prefab.
        menu.InfoWindow = info;
        menu.Root = root;
        menu.Radius = radius;
        return tower;
    }

    /// <summary>Enemy N; enemy5 and enemy10 fly.</summary>
    static GameObject Enemy(int n, GameObject iceColb, GameObject boom)
    {
        GameObject enemy = Player.Prefab("enemy" + n);
        enemy.tag = "enemy";
        Make.Sprite(enemy, "enemy" + n, 30, 40);
        Make.Box(enemy, 30, 40);
        GameObject bar = Make.Obj("hp", enemy, 0, 25);
        Make.Sprite(bar, "hp", 30, 4);
        EnemyAI ai = enemy.AddComponent<EnemyAI>();
        // All enemies get the same numbers: speed 0.15, price 10, damage 5 and 100 HP.
        ai.BaseSpeed = ai.CurrentSpeed = 0.15f;
        ai.EnemyPrice = 10;
        ai.Damage = 5;
        ai.isFlying = n == 5 || n == 10;
        ai.IceColb = iceColb;
        ai.BoomAnimation = boom;
        EnemyHP hp = enemy.AddComponent<EnemyHP>();
        hp.maxHP = hp.curHP = 100;
        hp.hpBar = bar;
        hp.deathSounds = new[] { new AudioClip("death1"), new AudioClip("death2") };
        // The animation prefix matches the enemy's sprite name.
        enemy.AddComponent<UISpriteAnimation>().namePrefix = "enemy" + n;
        return enemy;
    }
}
