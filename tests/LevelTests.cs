/*
 * Drives whole levels through Play, which reloads a scene with the game's static fields reset and
 * PlayerPrefs cleared, then feeds it player commands such as press, move, release, click and wait.
 * Results are read back from GameVars, from components and from HUD labels. The helpers wrap
 * common input: Build performs a full drag from a tower button, FromMenu enters a level through
 * the menu scene, and KillAll drains enemies by direct damage. Each test calls Play.Start before
 * it acts, so nothing carries over from earlier tests. A check after a command relies on the
 * frames run by that command or by a following wait.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level jobs 8 to 16: start, prices, building, tower info, waves, enemies, towers, deaths, victory.</summary>
public class LevelTests
{
    /// <summary>
    /// Prefix for HUD label paths; a child name such as MoneyText is appended to it.
    /// </summary>
    const string Hud = "UI Root/Camera/InfoPanel/";

    /// Drags tower N from the panel to screen pixel (x, y) and drops it.
    static void Build(int n, int x, int y)
    {
        // The three commands form one drag, and the outcome is decided on release: a tower place
        // under the drop pixel builds, while an empty spot such as (600, 600) discards the tower.
        Play.Run("press TowerButton" + n, "move " + x + " " + y, "release");
    }

    /// A level started from the menu, so sound is on.
    static void FromMenu(string level)
    {
        Play.Start("Menu");
        // The level is picked by its child name under LevelsBackground, such as "Level 2".
        Play.Run("click Play", "click UI Root/LevelsBackground/" + level);
    }

    static void KillAll()
    {
        // ToArray walks a copy, because each kill can take the enemy out of EnemyList while the
        // loop runs.
        foreach (GameObject e in GameVars.EnemyList.ToArray()) e.GetComponent<EnemyHP>().ChangeHP(-100);
    }

    static List<string> Names(GameObject[] path)
    {
        // Comparing names lets each expected order be written as a plain string array.
        return path.Select(p => p.name).ToList();
    }

    [Fact]
    public void LevelStartSetsMoneyDelayTitlePathsPlacesAndHud()
    {
        // Each row holds a scene name, its starting money and its first wave delay in seconds.
        var table = new (string level, int money, float delay)[] { ("Level 1", 400, 10), ("Level 2", 400, 10), ("Level 3", 800, 20),
            ("Level 4", 500, 10), ("Level 5", 500, 10), ("Level 6", 500, 10), ("Level 7", 1000, 25), ("HardLevel", 5000, 25) };
        foreach (var row in table)
        {
            Play.Start(row.level);
            // The precision of 1 compares to one decimal place, which absorbs the first frame of
            // HardLevel's countdown.
            Assert.Equal(row.delay, GameVars.waveDelayTimer, 1); // HardLevel counts down from its first frame
            Play.Run("wait 0.1");
            Assert.Equal(row.money.ToString(), Play.Text(Hud + "MoneyText"));
        }
        // After the loop, the last scene loaded is HardLevel, so this checks its title is written
        // with a space.
        Assert.Equal("Hard Level", Play.Text(Hud + "LevelText"));

        Play.Start("Level 3");
        Play.Run("wait 1");
        // Exact equality after a full second shows that the timer did not move.
        Assert.Equal(20f, GameVars.waveDelayTimer); // frozen until the first wave is called
        Assert.Equal("Level 3", Play.Text(Hud + "LevelText"));
        Assert.Equal("100", Play.Text(Hud + "LifeText"));
        Assert.Equal(Words.FirstWaveText, Play.Text(Hud + "WaveText"));
        Assert.Equal(Words.LevelWaveText + "0/10", Play.Text(Hud + "WaveNumberText"));
        Assert.Equal(Words.LevelEnemiesCountText + "0", Play.Text(Hud + "EnemiesNumText"));
        Assert.Equal(Words.LevelTimeSpeedText + "1", Play.Text(Hud + "SpeedText"));
        Assert.Equal(new[] { "point1", "point2", "point3", "point4", "point5", "point6" }, Names(EnemyAI.CommonPath));
        // Index 2 is the third point, point3.
        Assert.Equal(new Vector3(-200, 100, 0), EnemyAI.CommonPath[2].transform.localPosition);
        Assert.Equal(new[] { "point1", "point2", "point3", "point4" }, Names(EnemyAI.CommonPath2));
        Assert.Equal(new[] { "point1", "point2", "point3" }, Names(EnemyAI.FlyPath));
        Assert.Equal(4, GameVars.Places.Count);
        // The next-wave input starts disabled; the wave test shows a click does nothing until a
        // tower is built.
        Assert.False(GameObject.Find("NextWave").collider.enabled);
    }

    [Fact]
    public void PanelShowsTowerPrices()
    {
        Play.Start("Level 1");
        Play.Run("wait 0.1");
        // Entry n-1 is the expected cost label of TowerButton n.
        string[] prices = { "50", "75", "150", "45", "50", "90" };
        for (int n = 1; n <= 6; n++)
            Assert.Equal(prices[n - 1], Play.Text("UI Root/Camera/Panel/TowerButton" + n + "/Price/Cost"));
    }

    [Fact]
    public void DragAndDropBuildsChargesRefusesAndDiscards()
    {
        FromMenu("Level 2");
        Build(3, 252, 234);
        // Level 2 starts with 400, and Tower3 costs 150: 400 - 150 = 250.
        Assert.Equal(250f, GameVars.PlayerMoney);
        GameObject tower = GameObject.Find("Tower3(Clone)");
        Assert.Equal("placed", tower.tag);
        Assert.Equal(new Vector3(-260, -120, 0), tower.transform.localPosition);
        GameObject place = tower.GetComponent<TurretAI>().Ground;
        // A reserved place with its collider off cannot take a second tower.
        Assert.Equal("reserved", place.tag);
        Assert.False(place.collider.enabled);

        Build(2, 600, 600); // off any place: discarded, not charged
        Assert.Null(GameObject.Find("Tower2(Clone)"));
        Assert.Equal(1, GameVars.TurretCount);
        Assert.Equal(250f, GameVars.PlayerMoney);

        // A second Tower3 at the screen centre leaves 250 - 150 = 100.
        Build(3, 512, 384);
        Assert.Equal(100f, GameVars.PlayerMoney);
        Play.Run("press TowerButton3"); // 150 > 100: refused
        AudioSource error = GameObject.Find("TowerButton3").GetComponent<AudioSource>();
        Assert.Equal("error", error.clip.name);
        Assert.True(error.isPlaying);
        // Finishing the refused drag builds nothing: the count stays 2 and the money stays 100.
        Play.Run("move 812 334", "release");
        Assert.Equal(2, GameVars.TurretCount);
        Assert.Equal(100f, GameVars.PlayerMoney);
        Assert.Equal("100", Play.Text(Hud + "MoneyText"));
    }

    [Fact]
    public void TowerInfoShowsStatsUpgradesAndSells()
    {
        Play.Start("Level 2");
        Build(2, 252, 234);
        GameObject tower = GameObject.Find("Tower2(Clone)");
        Play.Run("click Tower2(Clone)");
        Assert.NotNull(GameObject.Find("info(Clone)"));
        Assert.Equal("LVL 1", Play.Text("LvlText"));
        // The upgrade costs 100. Tower2 cost 75, so money goes 400 - 75 = 325, and then 325 - 100
        // = 225 after the click below.
        Assert.Equal("-100", Play.Text("UpgradeText"));
        GameObject stats = GameObject.Find("info(Clone)").transform.FindChild("StatsWindow").gameObject;
        Assert.False(stats.activeSelf);
        // The stats window opens on hover, so OnHover(true) is sent to the button, and the wait
        // gives it frames to appear.
        Play.Run("send BackUpdate OnHover true", "wait 1");
        Assert.True(stats.activeSelf);
        // Each label shows the current value in yellow and the next level's value in green. Ammo
        // is unchanged at 6, so both sides are yellow.
        Assert.Equal(Words.UpdateAttackText + "[FFFF00]30[-] -> [30ff30]35[-]", Play.Text("AttackLabel"));
        Assert.Equal(Words.UpdateDistanceText + "[FFFF00]160[-] -> [30ff30]170[-]", Play.Text("DistanceLabel"));
        Assert.Equal(Words.UpdateAmmoText + "[FFFF00]6[-] -> [FFFF00]6[-]", Play.Text("AmmoLabel"));
        // The sprite width is the diameter: 2 × 160 range = 320, and 2 × 170 for the next level =
        // 340.
        Assert.Equal(320, tower.transform.FindChild("Radius(Clone)").GetComponent<UISprite>().width);
        Assert.Equal(340, tower.transform.FindChild("UpdateRadius(Clone)").GetComponent<UISprite>().width);

        Play.Run("click BackUpdate");
        Assert.Equal(225f, GameVars.PlayerMoney);
        Assert.Equal(2, tower.GetComponent<TurretHP>().TurretLevel);
        Assert.Equal(35f, tower.GetComponent<TurretAI>().Damage);
        Assert.Null(GameObject.Find("info(Clone)"));
        Assert.Null(tower.transform.FindChild("Radius(Clone)"));

        Play.Run("click Tower2(Clone)");
        Assert.Equal("LVL 2", Play.Text("LvlText"));
        Play.Run("click Background"); // a click elsewhere closes it
        Assert.Null(GameObject.Find("info(Clone)"));

        GameObject place = tower.GetComponent<TurretAI>().Ground;
        Play.Run("click Tower2(Clone)", "click BackDestroy");
        // Unity's bool conversion of a destroyed object is false, so this asserts the tower is
        // gone.
        Assert.False(tower);
        Assert.Null(GameObject.Find("info(Clone)"));
        Assert.Equal("towerplace", place.tag);
        Assert.True(place.collider.enabled);
        Assert.Equal("towerspot", place.GetComponent<UISprite>().spriteName);

        // Tower1 lifts its spot 15 units; selling it puts the spot back.
        Build(1, 252, 234);
        Play.Run("click Tower1(Clone)", "click BackDestroy");
        // The spot is back at y -150, the same place the Tower3 drop used.
        Assert.Equal(new Vector3(-260, -150, 0), place.transform.localPosition);
    }

    [Fact]
    public void NextWaveStartsWavesFromTheTableWithCooldownAndCounter()
    {
        Play.Start("Level 1");
        // No tower exists yet, so the click is ignored and waveNumber stays 0.
        Play.Run("click NextWave"); // off until a tower is built
        Assert.Equal(0, GameVars.waveNumber);
        Build(5, 512, 384);
        Play.Run("click NextWave");
        // Level 1's first wave spawns 4 enemies.
        Assert.Equal(4, GameVars.EnemyCount);
        Assert.Equal(1, GameVars.waveNumber);
        Play.Run("wait 1");
        // Starting a wave sets the timer to 90. After one second it is near 89, and the range
        // absorbs frame timing.
        Assert.InRange(GameVars.waveDelayTimer, 88.5f, 89.5f);
        Assert.Equal(Words.LevelWaveText + "1/10", Play.Text(Hud + "WaveNumberText"));
        // The HUD shows the timer with one decimal place, so the expected text is built from the
        // same value.
        Assert.Equal(Words.LevelNextWaveText + GameVars.waveDelayTimer.ToString("F1"), Play.Text(Hud + "WaveText"));
        Assert.Equal(Words.LevelEnemiesCountText + "4", Play.Text(Hud + "EnemiesNumText"));
        // At 0.5 the timer crosses zero within the next one-second wait.
        GameVars.waveDelayTimer = 0.5f; // the cooldown runs out
        Play.Run("wait 1");
        // The second wave adds 10 on top of the 4 still alive: 4 + 10 = 14.
        Assert.Equal(14, GameVars.EnemyCount);
        Assert.Equal(2, GameVars.waveNumber);
        Assert.InRange(GameVars.waveDelayTimer, 89f, 90f);

        // HardLevel: the timer runs from the start, waves are random and allow one more enemy type each time.
        Play.Start("HardLevel");
        Build(5, 512, 384);
        Play.Run("wait 1");
        // HardLevel's 25-second delay already runs, so one second later it is near 24.
        Assert.InRange(GameVars.waveDelayTimer, 23.5f, 24.5f);
        Play.Run("click NextWave");
        int first = GameVars.EnemyCount;
        Assert.InRange(first, 10, 49);
        // The first random wave uses only the first two enemy types.
        Assert.All(GameVars.EnemyList, e => Assert.Contains(e.name, new[] { "enemy1(Clone)", "enemy2(Clone)" }));
        Assert.Equal(3, SpawnerAI.randomUnits);
        // HardLevel does not count waves, and the HUD shows a fixed text in place of a counter.
        Assert.Equal(0, GameVars.waveNumber);
        Assert.Equal(Words.HardLevelWaveText, Play.Text(Hud + "WaveNumberText"));
        GameVars.waveDelayTimer = 0.5f;
        Play.Run("wait 1");
        // The second wave adds at least 10 more, and randomUnits grows by one.
        Assert.True(GameVars.EnemyCount >= first + 10);
        Assert.Equal(4, SpawnerAI.randomUnits);
    }

    [Fact]
    public void EnemiesWalkThePathHurtTheBaseAndDefeatShowsLoseWindow()
    {
        Play.Start("Level 1");
        Build(5, 512, 384); // off the path: harmless
        // Four Fast clicks raise the speed from 1 so that the walk takes fewer frames.
        Play.Run("click Fast", "click Fast", "click Fast", "click Fast", "click NextWave");
        GameObject enemy = GameVars.EnemyList[0];
        GameObject[] path = EnemyAI.CommonPath;
        int reached = 0;
        // The loop is bounded at 1000 frames and ends as soon as the enemy is destroyed, because a
        // destroyed object converts to false.
        for (int i = 0; i < 1000 && enemy; i++)
        {
            Player.Frame();
            // Points must be met in order, each within 1e-4 units. The enemy is checked again
            // because the frame can remove it.
            if (enemy && reached < path.Length && Vector3.Distance(enemy.transform.position, path[reached].transform.position) < 1e-4f) reached++;
        }
        Assert.Equal(path.Length - 1, reached); // the last point is reached in the frame it is removed
        Play.Run("wait 3");
        Assert.Equal(0, GameVars.EnemyCount);
        Assert.Equal(80f, GameVars.BaseLife);
        Assert.Equal("80", Play.Text(Hud + "LifeText"));
        // Find returns null here, so no lose window is active.
        Assert.False(GameObject.Find("LoseWindow"));

        Play.Start("HardLevel");
        Build(5, 512, 384);
        Play.Run("click Fast", "click Fast", "click Fast", "click Fast", "click NextWave");
        // The first wave is cleared so that the next wave can be called right away and given 12
        // seconds to wear the base down.
        KillAll();
        Play.Run("wait 1", "click NextWave", "wait 12");
        Assert.True(GameVars.BaseLife <= 0);
        Assert.True(GameObject.Find("LoseWindow").activeInHierarchy);
        // Only the first wave had passed when the base fell, and that count is stored in
        // hardLevelInfo.
        Assert.Equal("Waves passed: 1", Play.Text("PassedWaves"));
        Assert.Equal(1, Navigation.hardLevelInfo);
        Assert.Null(GameObject.Find("Panel"));
    }

    [Fact]
    public void TowersAimFireBulletsThatHurtAndReload()
    {
        Play.Start("Level 2");
        Build(2, 252, 234);
        TurretAI tower = GameObject.Find("Tower2(Clone)").GetComponent<TurretAI>();
        Play.Run("click NextWave");
        bool bullet = false, reloaded = false, firedAgain = false;
        // 600 frames is long enough for the tower to aim, fire a round of ammo, reload and fire
        // again.
        for (int i = 0; i < 600; i++)
        {
            Player.Frame();
            // |= remembers a bullet seen in any frame, even if it is gone by the end.
            bullet |= GameObject.Find("Bullet(Clone)") != null;
            // A running reloadTimer with ammo back at 6 marks a finished reload, and any later
            // drop below 6 means the tower fired again.
            if (tower.reloadTimer > 0 && tower.ammo == 6) reloaded = true;
            else if (reloaded && tower.ammo < 6) firedAgain = true;
        }
        Assert.True(bullet);
        // Identity rotation has z equal to 0, so a different z shows the tower turned to aim.
        Assert.NotEqual(Quaternion.identity.z, tower.transform.rotation.z);
        Assert.True(reloaded);
        Assert.True(firedAgain);
        // At least one enemy has lost HP, so a bullet hit.
        Assert.Contains(GameVars.EnemyList, e => e.GetComponent<EnemyHP>().curHP < 100);
    }

    [Fact]
    public void Tower3BurnsAndTower5BlocksUntilWornDown()
    {
        Play.Start("Level 2");
        // Tower5 is the blocking box. Its place ends at local (-200, -50), as the next assertion
        // checks.
        Build(5, 292, 334);
        Build(3, 252, 234);
        TurretAI box = GameObject.Find("Tower5(Clone)").GetComponent<TurretAI>();
        GameObject place = box.Ground;
        Assert.Equal(new Vector3(-200, -50, 0), box.transform.localPosition);
        Play.Run("click Fast", "click Fast", "click Fast", "click Fast", "click NextWave", "wait 2.2");
        // The lead is the enemy with the largest y, the one nearest the box.
        GameObject lead = GameVars.EnemyList.OrderByDescending(e => e.transform.localPosition.y).First();
        Vector3 stop = lead.transform.localPosition;
        // The lead stops under the box: x at the box's -200, y 40 to 50 units below its -50.
        Assert.InRange(stop.x, -201f, -199f);
        Assert.InRange(stop.y, -100f, -90f);
        Assert.True(box.healthKorobka < 100);
        Assert.Contains(GameVars.EnemyList, e => e.GetComponent<EnemyHP>().curHP < 100);
        Assert.Null(GameObject.Find("Bullet(Clone)")); // Tower3 hurts without bullets
        Play.Run("wait 0.2");
        // An unchanged position over 0.2 seconds means the lead is held in place, not just slow.
        Assert.Equal(stop, lead.transform.localPosition);
        // No enemy has passed y -25, above the box.
        Assert.DoesNotContain(GameVars.EnemyList, e => e.transform.localPosition.y > -25);

        // The strikes run at game speed, as the walk does: at speed 5 the box is gone within a second.
        Play.Run("wait 1");
        Assert.False(box);
        // Once the box is destroyed, its place is restored for building, as a sale restores it.
        Assert.Equal("towerplace", place.tag);
        Assert.True(place.collider.enabled);
        Assert.Equal("towerspot", place.GetComponent<UISprite>().spriteName);
        Play.Run("wait 1");
        Assert.Contains(GameVars.EnemyList, e => e.transform.localPosition.y > -25); // past the box's spot
    }

    [Fact]
    public void EnemyDeathPaysShowsCoinAndFireAndCounts()
    {
        FromMenu("Level 2");
        Build(5, 512, 384);
        Play.Run("click NextWave");
        // The enemy sound starts with the wave. Money is 400 - 50 for Tower5 = 350.
        AudioSource enemySound = GameObject.Find("enemySound").GetComponent<AudioSource>();
        Assert.True(enemySound.isPlaying);
        Assert.Equal(350f, GameVars.PlayerMoney);
        GameObject enemy = GameVars.EnemyList[0];
        enemy.GetComponent<EnemyHP>().ChangeHP(-100);
        Play.Run("wait 0.1");
        // One kill pays 10: 350 + 10 = 360.
        Assert.Equal(360f, GameVars.PlayerMoney);
        Assert.Equal(1, GameVars.killedEnemies);
        // A dying enemy switches to the fire animation before it is removed.
        Assert.Equal("man_fire", enemy.GetComponent<UISpriteAnimation>().namePrefix);
        GameObject coin = GameObject.Find("coin(Clone)");
        Assert.Equal("+10", coin.GetComponent<AddMoney>().PriceLabel.text);
        // The coin appears within 1 unit of the enemy's x.
        Assert.InRange(coin.transform.localPosition.x, enemy.transform.localPosition.x - 1, enemy.transform.localPosition.x + 1);
        Play.Run("wait 0.5");
        // The body is gone within 0.5 seconds, leaving 19 of the wave's 20.
        Assert.False(enemy);
        Assert.Equal(19, GameVars.EnemyCount);
        Assert.DoesNotContain(enemy, GameVars.EnemyList);
        // The coin outlives the enemy and is gone 0.6 seconds later.
        Assert.True(coin);
        Play.Run("wait 0.6");
        Assert.False(coin);

        Assert.True(enemySound.isPlaying);
        KillAll();
        Play.Run("wait 1");
        Assert.Equal(0, GameVars.EnemyCount);
        // Twenty kills pay 20 × 10 = 200, so 350 + 200 = 550, and the sound stops once no enemy is
        // left.
        Assert.Equal(20, GameVars.killedEnemies);
        Assert.Equal(550f, GameVars.PlayerMoney);
        Assert.False(enemySound.isPlaying);
    }

    [Fact]
    public void VictoryAfterWaveTenShowsWindowAndSaves()
    {
        Play.Start("Level 2");
        Play.Run("wait 0.1");
        // Setting waveNumber to 10 makes the next frame treat the level as won.
        GameVars.waveNumber = 10;
        Play.Run("wait 0.1");
        GameObject window = GameObject.Find("VictoryWindow");
        Assert.True(window.activeInHierarchy);
        // At full base life all three stars receive the Move trigger.
        Assert.All(Enumerable.Range(1, 3), i => Assert.Equal("Move", GameObject.Find("Star" + i).GetComponent<Animator>().trigger));
        Assert.Null(GameObject.Find("Panel"));
        // 200 is the 100-gem first-launch gift plus 100 for a three-star win.
        Assert.Equal(200, InAppScript.CrystallsCount);
        // keepPrefs reloads without Application.Quit, so these values must already have been
        // written at the win.
        Play.Start("Menu", true); // the saved file, even without a quit
        Assert.Equal(2, PlayerPrefs.GetInt("GameProgress"));
        Assert.Equal(200m, Unibiller.GetCurrencyBalance("gem"));
        Assert.Equal(200, PlayerPrefs.GetInt("Crystall"));
        Assert.Equal(5, PlayerPrefs.GetInt("Bomb"));

        // Winning an earlier level again keeps the progress.
        Play.Start("Level 1", true);
        Play.Run("wait 0.1");
        GameVars.waveNumber = 10;
        Play.Run("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("GameProgress"));

        // "Tutorial" has no number to save: its win pays once all the same.
        Play.Start("Tutorial");
        Play.Run("wait 0.1");
        GameVars.waveNumber = 10;
        Play.Run("wait 0.5");
        Assert.Equal(200m, Unibiller.GetCurrencyBalance("gem"));
    }

    // Rules

    [Fact]
    public void PathPointsAreOrderedByTheNumberInTheirNames()
    {
        Play.Start("Level 1");
        Player.BuildScene = name =>
        {
            Program.Build(name);
            Transform way = Player.Roots[0].transform.FindChild("spawn1Way");
            // Points 7 to 12 are added out of order. In string order "point10" sorts before
            // "point2", so getting point1 to point12 proves a numeric sort.
            foreach (int n in new[] { 10, 12, 7, 11, 9, 8 })
            {
                var point = new GameObject("point" + n);
                point.transform.parent = way;
            }
        };
        // Loading again runs the replaced BuildScene, and one frame lets the paths be collected.
        Application.LoadLevel("Level 1");
        Player.Frame();
        Assert.Equal(Enumerable.Range(1, 12).Select(n => "point" + n).ToList(), Names(EnemyAI.CommonPath));
    }

    [Fact]
    public void EveryWaveSpawnsTheCountItsTableGives()
    {
        for (int level = 1; level <= 7; level++)
        {
            Play.Start("Level " + level);
            int[] table = GameObject.Find("_GM").GetComponent<SpawnerAI>().waveAmount;
            for (int wave = 0; wave < 10; wave++)
            {
                // Destroy takes effect at the end of a frame, so one frame clears the old wave
                // before the timer is zeroed. The next frame then spawns exactly one wave.
                foreach (GameObject enemy in GameVars.EnemyList) Object.Destroy(enemy);
                Player.Frame();
                GameVars.waveDelayTimer = 0;
                Player.Frame();
                Assert.True(table[wave] == GameVars.EnemyList.Count, "Level " + level + " wave " + wave + ": " + GameVars.EnemyList.Count);
            }
        }
    }

    [Fact]
    public void UpgradeIsRefusedAtTheTopLevel()
    {
        Play.Start("Level 7");
        Build(2, 252, 234);
        Build(5, 512, 384);
        TurretHP tower2 = GameObject.Find("Tower2(Clone)").GetComponent<TurretHP>();
        TurretHP tower5 = GameObject.Find("Tower5(Clone)").GetComponent<TurretHP>();
        // Level 7 starts with 1000. Tower2 (75) and Tower5 (50) leave 875, and two upgrades of 100
        // and 170 bring it to 605.
        Play.Run("click Tower2(Clone)", "click BackUpdate", "click Tower2(Clone)", "click BackUpdate");
        Assert.Equal(3, tower2.TurretLevel);
        Assert.Equal(605f, GameVars.PlayerMoney);
        // Tower2 stops at level 3; a third upgrade changes neither level nor money.
        Play.Run("click Tower2(Clone)", "click BackUpdate"); // past 2: refused
        Assert.Equal(3, tower2.TurretLevel);
        Assert.Equal(605f, GameVars.PlayerMoney);

        Play.Run("click Tower5(Clone)", "click BackUpdate");
        Assert.Equal(2, tower5.TurretLevel);
        // Tower5's one upgrade costs 150: 605 - 150 = 455.
        Assert.Equal(455f, GameVars.PlayerMoney);
        Play.Run("click Tower5(Clone)"); // past 1: the button is hidden and UpdateTowers refuses
        // GameObject.Find skips inactive objects, so the hidden button is reached through the info
        // window with FindChild.
        Assert.Null(GameObject.Find("BackUpdate"));
        TurretMenu.CurrentInfoWindow.transform.FindChild("BackUpdate").GetComponent<TurretMenu>().UpdateTowers(tower5.gameObject);
        Play.Run("wait 0.1");
        Assert.Equal(2, tower5.TurretLevel);
        Assert.Equal(455f, GameVars.PlayerMoney);
    }

    [Fact]
    public void WaveSkipOnlyInTheLastTwentySecondsOrWithNoEnemies()
    {
        Play.Start("Level 1");
        Build(5, 512, 384);
        Play.Run("click NextWave");
        GameObject button = GameObject.Find("NextWave");
        // The skip works at 20 seconds or less and is refused just above. 20.01 keeps the timer,
        // while exactly 20 sets it to 0.
        GameVars.waveDelayTimer = 20.01f;
        button.SendMessage("OnClick");
        Assert.Equal(20.01f, GameVars.waveDelayTimer);
        GameVars.waveDelayTimer = 20f;
        button.SendMessage("OnClick");
        Assert.Equal(0f, GameVars.waveDelayTimer);
        Play.Run("wait 0.1");
        // The skipped cooldown starts wave 2 on the next frame.
        Assert.Equal(2, GameVars.waveNumber);

        KillAll();
        Play.Run("wait 1");
        Assert.Equal(0, GameVars.EnemyCount);
        // With no enemies left, even a full 90-second cooldown can be skipped.
        GameVars.waveDelayTimer = 90f;
        button.SendMessage("OnClick");
        Assert.Equal(0f, GameVars.waveDelayTimer);
    }

    [Fact]
    public void VictoryStarsAndGemsFollowBaseLife()
    {
        // Each row maps base life at victory to stars shown and gems paid: 100 gives 3 and 100, 80
        // gives 2 and 50, 60 gives 1 and 25.
        foreach (var (life, stars, gems) in new[] { (100f, 3, 100), (80f, 2, 50), (60f, 1, 25) })
        {
            Play.Start("Level 1");
            Play.Run("wait 0.1");
            decimal before = Unibiller.GetCurrencyBalance("gem");
            GameVars.BaseLife = life;
            GameVars.waveNumber = 10;
            Play.Run("wait 0.1");
            Assert.True(GameObject.Find("VictoryWindow").activeInHierarchy);
            // Stars are counted by which Star objects are active, since Find skips inactive ones.
            Assert.Equal(stars, Enumerable.Range(1, 3).Count(i => GameObject.Find("Star" + i) != null));
            Assert.Equal(gems, (int)(Unibiller.GetCurrencyBalance("gem") - before));
        }
    }
}
