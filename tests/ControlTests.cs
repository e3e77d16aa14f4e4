/*
 * Each test loads a scene with Play.Start, drives it with text commands passed to Play.Run (press,
 * move, release, click, tap, key, send, wait), then checks static game state in GameVars and
 * InAppScript, fields of scene components and label texts. Build, On and X are shared helpers for
 * placing towers, reading whether a button can be used and reading panel and camera positions. The
 * game state is static, so every test begins with Play.Start and later checks build on what the
 * earlier steps left behind.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// Level controls: power-ups, speed, pause, panels, tutorial, navigation buttons, map scrolling,
/// music and ambience, the bonfire's frames.
public class ControlTests
{
    /// <summary>
    /// Presses the numbered tower button, drags the pointer to screen point (x, y) and releases it
    /// there. Whether a tower is placed depends on that point: 252 234 and 812 334 place one, while
    /// 700 600 drops it off any place.
    /// </summary>
    static void Build(int tower, int x, int y)
    {
        Play.Run("press TowerButton" + tower, "move " + x + " " + y, "release");
    }

    /// <summary>
    /// A button counts as usable while its collider is enabled, so power-up buttons that are
    /// cooling down read false.
    /// </summary>
    static bool On(string name)
    {
        return Play.Get<Collider>(name).enabled;
    }

    /// <summary>
    /// Local x of the first object found under that name, used for the sliding panels.
    /// </summary>
    static float X(string name)
    {
        return GameObject.Find(name).transform.localPosition.x;
    }

    [Fact]
    public void IceFreezesAllEnemiesForThreeSecondsThenCoolsDown()
    {
        Play.Start("Level 1");
        // A tower far down the path lets the first wave start without shooting it yet.
        Build(2, 812, 334);
        // The three seconds let the first wave's enemies spawn and walk before the freeze. The
        // tower far down the path keeps them alive until then.
        Play.Run("click NextWave", "wait 3", "click BonusIce");
        var enemies = GameVars.EnemyList.ConvertAll(e => e.GetComponent<EnemyAI>());
        Vector3 at = enemies[0].transform.position;
        Play.Run("wait 2");
        Assert.Equal(4, enemies.Count);
        Assert.All(enemies, e => Assert.Equal(0f, e.CurrentSpeed));
        Assert.All(enemies, e => Assert.True(e.IceColb.activeSelf));
        Assert.Equal(at, enemies[0].transform.position);
        // The stock falls by one per use: the bomb test shows 5 before a use and 4 after it.
        Assert.Equal("4", Play.Text("BonusIce/Count"));
        Assert.False(On("BonusIce"));

        // Freeze timeline, counted from the click: 2 s in, enemies are still frozen; 3.5 s in,
        // their speed is back. Then at 29 s the button is still off and at 30 s it is on again, so
        // the cooldown ends between 29 and 30 s.
        Play.Run("wait 1.5");
        Assert.All(enemies, e => Assert.Equal(e.BaseSpeed, e.CurrentSpeed));
        Assert.NotEqual(at, enemies[0].transform.position);
        Play.Run("wait 25.5");
        Assert.False(On("BonusIce"));
        Play.Run("wait 1");
        Assert.True(On("BonusIce"));
    }

    [Fact]
    public void AuraDoublesTowerDamageForTenSeconds()
    {
        Play.Start("Level 1");
        Build(2, 252, 234);
        Play.Run("click BonusAura");
        TurretAI tower = Assert.Single(GameVars.TurretsList).GetComponent<TurretAI>();
        // Tower 2 starts at 30 damage and 10 attack speed, as the values after the aura show.
        // While the aura lasts, damage doubles to 60 and attack speed rises by half to 15.
        Assert.Equal(60f, tower.Damage);
        Assert.Equal(15f, tower.attackSpeed);
        Assert.True(tower.BonusAura.activeSelf);
        Assert.Equal("4", Play.Text("BonusAura/Count"));
        Assert.False(On("BonusAura"));

        Play.Run("wait 10");
        Assert.Equal(30f, tower.Damage);
        Assert.Equal(10f, tower.attackSpeed);
        Assert.False(tower.BonusAura.activeSelf);

        // A second aura within the first one's ten seconds leaves the stats as they were.
        Play.Run("click ResetCooldowns", "click BonusAura", "wait 5", "click ResetCooldowns", "click BonusAura", "wait 10");
        Assert.Equal(30f, tower.Damage);
        Assert.Equal(10f, tower.attackSpeed);
    }

    [Fact]
    public void BombDropsOnTappedEnemyAndResetCooldownsReenablesIt()
    {
        Play.Start("Level 1");
        Build(2, 812, 334);
        // The first BonusBomb click arms the drop marker and the second click disarms it.
        Play.Run("click NextWave", "wait 4", "click BonusBomb", "click BonusBomb");
        GameObject target = GameVars.EnemyList[0];
        // A second click takes the marker back: a tap then drops nothing.
        TapOn(target);
        // The enemy survived the tap and the stock is unchanged, because no bomb was armed.
        Assert.True(target != null);
        Assert.Equal("5", Play.Text("BonusBomb/Count"));
        Play.Run("click BonusBomb");
        Assert.NotNull(GameObject.Find("BombRadius"));
        TapOn(target);
        Assert.True(target == null);
        Assert.True(GameVars.killedEnemies >= 1);
        // Tower 2 cost 75 of the starting 400, and each kill pays 10. With one kill, for example,
        // the money is 325 + 10 = 335.
        Assert.Equal(325f + 10 * GameVars.killedEnemies, GameVars.PlayerMoney);
        Assert.Equal("4", Play.Text("BonusBomb/Count"));
        Assert.False(On("BonusBomb"));

        float money = GameVars.PlayerMoney;
        Play.Run("click ResetCooldowns");
        Assert.True(On("BonusBomb"));
        // Resetting a cooldown costs 100.
        Assert.Equal(money - 100, GameVars.PlayerMoney);
    }

    static void TapOn(GameObject target)
    {
        // Maps a world position to a screen pixel. Take the offset from the camera, scale it by
        // 384 pixels per world unit (half the 768 screen height), and add the screen centre (512,
        // 384). An enemy 0.5 units right of the camera lands at x = 704. The one-second wait gives
        // the bomb time to fall.
        Vector3 p = (target.transform.position - UICamera.mainCamera.transform.position) * 384 + new Vector3(512, 384, 0);
        Play.Run("tap " + (int)p.x + " " + (int)p.y, "wait 1");
    }

    [Fact]
    public void FastAndSlowChangeTheSpeedLabel()
    {
        Play.Start("Level 1");
        // Speed starts at 1, so two Fast clicks give 3 and one Slow click brings it back to 2.
        Play.Run("click Fast", "click Fast");
        Assert.Equal("Speed: 3", Play.Text("SpeedText"));
        Play.Run("click Slow");
        Assert.Equal("Speed: 2", Play.Text("SpeedText"));
    }

    [Fact]
    public void PauseAndResumeByButtonsEscapeAndAnimation()
    {
        Play.Start("Level 1");
        Play.Run("click Pause", "wait 0.5");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameVars.PauseCheck);
        Assert.NotNull(GameObject.Find("Camera/BlackScreen"));
        Assert.Equal("Move", Play.Get<Animator>("PauseWindow").trigger);
        // While paused, the tower panel sits at 1322.2 and the info panel at -1000, out of view.
        // Resuming brings them back to 0 and -250.
        Assert.Equal(1322.2f, X("Panel"), 2);
        Assert.Equal(-1000f, X("InfoPanel"), 2);

        Play.Run("click Resume", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameVars.PauseCheck);
        Assert.Null(GameObject.Find("Camera/BlackScreen"));
        Assert.Equal(0f, X("Panel"), 2);
        Assert.Equal(-250f, X("InfoPanel"), 2);

        // Escape toggles the pause on and off, just as the buttons do.
        Play.Run("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Play.Run("key Escape");
        Assert.Equal(1f, Time.timeScale);

        // The pause can also start from the PauseWindow's PauseAnimation message, with no click.
        Play.Run("send PauseWindow PauseAnimation");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameVars.PauseCheck);
    }

    [Fact]
    public void PanelsSlideOutAndBack()
    {
        Play.Start("Level 1");
        // The 0.6 s wait lets each slide finish before positions are read.
        Play.Run("click PanelButton", "wait 0.6");
        Assert.Equal(900f, X("Panel"), 2);
        Assert.Equal("panel_closed", Play.Get<UISprite>("PanelButton").spriteName);
        Assert.NotNull(GameObject.Find("HelpArrow1"));
        Play.Run("click PanelButton", "wait 0.6");
        Assert.Equal(0f, X("Panel"), 2);
        Assert.Null(GameObject.Find("HelpArrow1"));

        Play.Run("click SmallPanelButton", "wait 0.6");
        Assert.Equal(824.907f, X("SmallInfoPanel"), 2);
        Play.Run("click SmallPanelButton", "wait 0.6");
        Assert.Equal(420f, X("SmallInfoPanel"), 2);

        // A panel closed before a restart: the new level's panel opens and slides out again.
        Play.Run("click PanelButton", "click Restart", "click PanelButton", "wait 0.6");
        Assert.Equal(900f, X("Panel"), 2);
        Assert.NotNull(GameObject.Find("HelpArrow1"));
    }

    [Fact]
    public void TutorialPagesHelpAndClose()
    {
        Play.Start("Level 1");
        // The tutorial pauses the game while it is open, and only the current page exists at any
        // time.
        Play.Run("click Help");
        Assert.NotNull(GameObject.Find("TutorialWindow/Page1"));
        Assert.Equal(0f, Time.timeScale);
        Play.Run("click NextPage", "click NextPage");
        Assert.NotNull(GameObject.Find("TutorialWindow/Page3"));
        Assert.Null(GameObject.Find("TutorialWindow/Page1"));
        Play.Run("click PrevPage");
        Assert.NotNull(GameObject.Find("TutorialWindow/Page2"));
        Assert.Null(GameObject.Find("TutorialWindow/Page3"));
        Play.Run("click Close");
        Assert.Null(GameObject.Find("TutorialWindow"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartNextAndMenuButtonsLoadTheirScenes()
    {
        Play.Start("Level 1");
        Build(2, 252, 234);
        // 400 starting money minus 75 for tower 2. A restart restores 400 and clears the towers.
        Assert.Equal(325f, GameVars.PlayerMoney);
        Play.Run("click Restart");
        Assert.Equal("Level 1", Application.loadedLevelName);
        Assert.Equal(400f, GameVars.PlayerMoney);
        Assert.Empty(GameVars.TurretsList);

        // waveNumber is set directly before Next is clicked. After the one-second wait, Next loads
        // the following level.
        GameVars.waveNumber = 10;
        Play.Run("wait 1", "click Next");
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.Equal("Level 2", Play.Text("LevelText"));

        Play.Run("click Pause", "click Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
        // Going to the menu from a paused level restores timeScale to 1 and stores the money under
        // "Player Money".
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(400f, PlayerPrefs.GetFloat("Player Money"));

        Play.Start("Level 2");
        GameVars.waveNumber = 10;
        Play.Run("wait 1", "click Next");
        Assert.Equal("Level 3", Application.loadedLevelName);
    }

    [Fact]
    public void MapScrollsWithArrowKeysAndDragWithinItsEdges()
    {
        Play.Start("Level 1");
        Transform cam = UICamera.mainCamera.transform;
        Play.Run("key RightArrow");
        // One frame of an arrow key moves the camera 5 units. Holding the key for a second would
        // pass 100, so the camera stops at its edge of 100; two seconds of LeftArrow stop it at
        // -100.
        Assert.Equal(5f, cam.localPosition.x);
        Play.Run("key RightArrow 1");
        Assert.Equal(100f, cam.localPosition.x);
        Play.Run("key LeftArrow 2");
        Assert.Equal(-100f, cam.localPosition.x);
        Play.Run("press Background", "move 800 384", "release");
        // The drag moves the camera 5 units back from the left edge, to -95.
        Assert.Equal(-95f, cam.localPosition.x);

        // A tower dropped off any place ends the drag: the keys scroll again.
        Build(2, 700, 600);
        Play.Run("key RightArrow");
        // The camera moves 5 units from -95 to -90, so the key scrolls again.
        Assert.Equal(-90f, cam.localPosition.x);
    }

    [Fact]
    public void MusicAndAmbienceFollowTheSettings()
    {
        Play.Start("Menu");
        // Music and Sound are each toggled once in Options, so the level starts with both sources
        // muted. The second pass toggles them back, and both play unmuted.
        Play.Run("click Options", "click Music", "click Sound", "click Back", "click Play", "click Level 2");
        Assert.True(Play.Get<AudioSource>("_GM").mute);
        Assert.True(Play.Get<GameVars>("_GM").ambient.mute);

        Play.Run("click Menu", "click Back", "click Options", "click Music", "click Sound", "click Back", "click Play", "click Level 2");
        Assert.False(Play.Get<AudioSource>("_GM").mute);
        Assert.False(Play.Get<GameVars>("_GM").ambient.mute);
        Assert.True(Play.Get<AudioSource>("_GM").isPlaying && Play.Get<GameVars>("_GM").ambient.isPlaying);
    }

    [Fact]
    public void BonfireBurnsThroughFourFrames()
    {
        Play.Start("Level 1");
        UISprite fire = Play.Get<UISprite>("Bonfire");
        var frames = new List<string>();
        // Frames are sampled at 0.1, 0.3, 0.5, 0.7 and 0.9 s. The fire steps through one frame per
        // sample and then holds on the fourth instead of looping.
        Play.Run("wait 0.1");
        for (int i = 0; i < 4; i++)
        {
            frames.Add(fire.spriteName);
            Play.Run("wait 0.2");
        }
        frames.Add(fire.spriteName);
        Assert.Equal(new[] { "man_fire1", "man_fire2", "man_fire3", "man_fire4", "man_fire4" }, frames);
    }

    // Rules

    [Fact]
    public void ResetCooldownsChargesOnlyWhenCoolingAndAffordable()
    {
        Play.Start("Level 1");
        // Nothing is cooling down yet, so the reset costs nothing.
        Play.Run("click ResetCooldowns");
        Assert.Equal(400f, GameVars.PlayerMoney);

        Play.Run("click BonusIce");
        // At 99 money the 100 reset cannot be paid: the money stays and Ice remains cooling. At
        // exactly 100 the reset is paid down to 0.
        GameVars.PlayerMoney = 99;
        Play.Run("click ResetCooldowns");
        Assert.Equal(99f, GameVars.PlayerMoney);
        Assert.False(On("BonusIce"));

        GameVars.PlayerMoney = 100;
        Play.Run("click ResetCooldowns");
        Assert.Equal(0f, GameVars.PlayerMoney);
        Assert.True(On("BonusIce"));
    }

    [Fact]
    public void SpeedStaysBetweenOneAndFive()
    {
        Play.Start("Level 1");
        // Six Fast clicks from 1 would reach 7 but stop at 5. Six Slow clicks from 5 would reach
        // -1 but stop at 1.
        Play.Run("click Fast", "click Fast", "click Fast", "click Fast", "click Fast", "click Fast");
        Assert.Equal("Speed: 5", Play.Text("SpeedText"));
        Play.Run("click Slow", "click Slow", "click Slow", "click Slow", "click Slow", "click Slow");
        Assert.Equal("Speed: 1", Play.Text("SpeedText"));
    }

    [Fact]
    public void PowerUpWithoutStockDoesNothing()
    {
        Play.Start("Level 1");
        Play.Run("wait 0.1"); // InAppScript.Start has given the first-launch stock by now
        InAppScript.FreezesCount = InAppScript.AurasCount = InAppScript.BombsCount = 0;
        Play.Run("click BonusIce", "click BonusAura", "click BonusBomb");
        Assert.Equal(new[] { "0", "0", "0" }, new[] { Play.Text("BonusIce/Count"), Play.Text("BonusAura/Count"), Play.Text("BonusBomb/Count") });
        // With no stock, a click starts no cooldown and arms no bomb marker, so the buttons stay
        // enabled.
        Assert.True(On("BonusIce") && On("BonusAura") && On("BonusBomb"));
        Assert.Null(GameObject.Find("BombRadius"));
    }
}
