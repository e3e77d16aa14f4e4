/*
 * Checks the menu scene and the settings, gems and bonus stock it shares with levels through
 * PlayerPrefs and the Unibiller gem balance. Play.Start opens a scene, and Play.Restart quits and
 * starts again with PlayerPrefs kept, which is how each test shows a value survives a new launch.
 * The helpers set an exact gem balance and compare all four shop counters in one call, so every
 * purchase asserts the whole stock.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Menu jobs 1-7 and 25, and the rules they rest on: translation switch, gem purchase, first-launch gift.</summary>
public class MenuTests
{
    const string Levels = "UI Root/LevelsBackground/";

    static bool Active(string name)
    {
        // GameObject.Find only returns active objects, so hidden panels count as absent.
        return GameObject.Find(name) != null;
    }

    /// Sets the gem balance as a victory does: Unibill first, then the cached count.
    static void Gems(int amount)
    {
        // Debiting the whole balance first brings it to 0, so the credit leaves exactly amount,
        // whatever the gift had given.
        Unibiller.DebitBalance("gem", Unibiller.GetCurrencyBalance("gem"));
        Unibiller.CreditBalance("gem", amount);
        InAppScript.CrystallsCount = amount;
    }

    static void AssertShop(string gems, string bombs, string ice, string auras)
    {
        Assert.Equal(gems, Play.Text("GemCount"));
        Assert.Equal(bombs, Play.Text("BombCount"));
        Assert.Equal(ice, Play.Text("IceCount"));
        Assert.Equal(auras, Play.Text("AuraCount"));
    }

    [Fact]
    public void Job01_MainMenuNavigation()
    {
        Play.Start("Menu");
        Play.Run("click Play");
        Assert.True(Active("LevelsBackground"));
        Assert.False(Active("MainMenu"));
        Play.Run("click " + Levels + "Back");
        Assert.False(Active("LevelsBackground"));
        Assert.True(Active("MainMenu"));

        Play.Run("click Options");
        Assert.True(Active("OptionsBackground"));
        Assert.False(Active("MainMenu"));
        // Escape from options returns to the main menu without quitting.
        Play.Run("key Escape");
        Assert.False(Active("OptionsBackground"));
        Assert.True(Active("MainMenu"));
        Assert.False(Player.HasQuit);

        // Escape back from the level list writes the level labels back.
        Play.Run("click Play");
        UILabel label = Play.Get<UILabel>(Levels + "Level 1/Label");
        // The label is blanked so that the Escape below is shown to write it back.
        label.text = "";
        Play.Run("key Escape");
        Assert.Equal("Level 1", label.text);
        Assert.True(Active("MainMenu"));

        // Escape on the main menu quits the program.
        Play.Run("key Escape");
        Assert.True(Player.HasQuit);
    }

    [Fact]
    public void Job02_FirstTwoLevelsUnlocked()
    {
        Play.Start("Menu");
        Play.Run("click Play");
        for (int n = 1; n <= 2; n++)
        {
            GameObject level = GameObject.Find(Levels + "Level " + n);
            Assert.True(level.collider.enabled);
            Assert.Equal("podlozhka_middle", level.GetComponent<UISprite>().spriteName);
            Assert.Equal("Level " + n, Play.Text(Levels + "Level " + n + "/Label"));
        }
        GameObject third = GameObject.Find(Levels + "Level 3");
        // The locked level ignores clicks, so the scene stays Menu below.
        Assert.False(third.collider.enabled);
        Assert.Equal("podlozhka_locked", third.GetComponent<UISprite>().spriteName);
        Assert.False(Active(Levels + "Level 3/Label"));
        Play.Run("click " + Levels + "Level 3");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Job03_SoundAndMusicToggles()
    {
        Play.Start("Menu");
        Play.Run("click Options");
        AudioSource tap = Play.Get<AudioSource>("Sound");
        // At start the tap sound neither plays nor is muted.
        Assert.False(tap.isPlaying || tap.mute);
        Play.Run("click Sound");
        Assert.True(tap.isPlaying);
        Assert.Equal("tap", tap.clip.name);
        Assert.Equal("sound_off", Play.Get<UISprite>("Sound").spriteName);
        // These tests store 1 for off and 2 for on, so sound is off while music stays on.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(2, PlayerPrefs.GetInt("Music"));
        Assert.True(tap.mute);
        Assert.False(Play.Get<AudioSource>("UI Root/Camera").mute);

        // Read back at the next start: sound stays off, music on.
        Play.Restart("Menu");
        Play.Run("click Options");
        Assert.False(Navigation.SoundEnabled);
        Assert.True(Navigation.MusicEnabled);
        Assert.Equal("sound_off", Play.Get<UISprite>("Sound").spriteName);
        Assert.Equal("music_on", Play.Get<UISprite>("Music").spriteName);
        Assert.True(Play.Get<AudioSource>("Sound").mute);
        Assert.False(Play.Get<AudioSource>("UI Root/Camera").mute);

        // Both toggles flip, so the stored values swap: Music 1, Sound 2.
        Play.Run("click Music", "click Sound");
        Assert.Equal("music_off", Play.Get<UISprite>("Music").spriteName);
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
        Assert.True(Play.Get<AudioSource>("UI Root/Camera").mute);
        Assert.False(Play.Get<AudioSource>("Sound").mute);
    }

    [Fact]
    public void Job04_LevelFromListAndFirstTutorial()
    {
        Play.Start("Menu");
        Play.Run("click Play", "click " + Levels + "Level 1");
        Assert.Equal("Level 1", Application.loadedLevelName);
        Assert.Equal("Level 1", Play.Text("LevelText"));
        Assert.True(Play.Get<Navigation>("_GM").TutorialWindow.activeSelf);
        // A time scale of 0 keeps the level paused while the tutorial is open.
        Assert.Equal(0f, Time.timeScale);
        // Once shown, it is spent: a restart in the same run opens none.
        Play.Run("click Close", "click Restart");
        Assert.False(Play.Get<Navigation>("_GM").TutorialWindow.activeSelf);

        Play.Restart("Menu");
        Play.Run("click Play", "click " + Levels + "Level 1");
        Assert.Equal("Level 1", Application.loadedLevelName);
        Assert.False(Play.Get<Navigation>("_GM").TutorialWindow.activeSelf);
        // With the tutorial already saved as shown, the level starts unpaused.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Job05_LabelsInSystemLanguage()
    {
        // LANG is saved so the finally block can restore it for later tests.
        string lang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
            Play.Start("Menu");
            Play.Run("click Play");
            Assert.Equal("УРОВНИ", Play.Text("SelectLevelLabel"));
            Assert.Equal("Уровень 1", Play.Text(Levels + "Level 1/Label"));
            Assert.Equal("Уровень 2", Play.Text(Levels + "Level 2/Label"));

            Play.Run("click " + Levels + "Level 2");
            Assert.Equal("Level 2", Application.loadedLevelName);
            Assert.Equal("Уровень 2", Play.Text("LevelLabel"));
            Assert.Equal("Скорость: 1", Play.Text("SpeedText"));
            Assert.Equal("Нажмите кнопку", Play.Text("WaveText"));
            Assert.Equal("Сбросить перезарядку", Play.Text("ResetTextLabel"));

            Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
            Play.Start("Menu");
            Play.Run("click Play");
            // The German heading is expected with its trailing space.
            Assert.Equal("STUFEN ", Play.Text("SelectLevelLabel"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
        }
    }

    [Fact]
    public void Job06_GemsAndStockSavedAndReloaded()
    {
        Play.Start("Menu");
        Play.Run("click Shop");
        AssertShop("100", "5", "5", "5");
        Play.Run("click BombButton");
        // A bomb costs 24 gems: 100 - 24 = 76.
        AssertShop("76", "6", "5", "5");

        Play.Restart("Menu");
        Play.Run("click Shop");
        AssertShop("76", "6", "5", "5");
    }

    [Fact]
    public void Job07_BonusShopPrices()
    {
        Play.Start("Menu");
        Play.Run("click Shop");
        // From 300 the costs 24, 49 and 99 give 276, 227 and 128.
        Gems(300);
        Play.Run("click BombButton");
        AssertShop("276", "6", "5", "5");
        Play.Run("click IceButton");
        AssertShop("227", "6", "6", "5");
        Play.Run("click DamageButton");
        AssertShop("128", "6", "6", "6");
        Assert.Equal(128m, Unibiller.GetCurrencyBalance("gem"));
    }

    [Fact]
    public void Job25_StockSavedOnQuit()
    {
        Play.Start("Level 1");
        Play.Run("click BonusIce");
        // Using one ice bonus in a level takes the stock from 5 to 4.
        Assert.Equal("4", Play.Text("BonusIce/Count"));
        // Every spend saves at once; a stock held but not yet saved is only written by the quit.
        InAppScript.AurasCount = 3;

        // Restart calls Application.Quit first, and that quit writes the aura count of 3; the ice
        // spend was saved earlier.
        Play.Restart("Menu");
        Play.Run("click Shop");
        AssertShop("100", "5", "4", "3");
    }

    [Fact]
    public void Rule_SetLocalLanguageSwitch()
    {
        Play.Start("Menu");
        Words.SetLocal(SystemLanguage.English);
        Assert.Equal("Level ", Words.LevelText);
        Assert.Equal("OPTIONS", Words.MenuOptionsText);

        Words.SetLocal(SystemLanguage.Russian);
        Assert.Equal("Уровень ", Words.LevelText);
        Assert.Equal("НАСТРОЙКИ", Words.MenuOptionsText);
        Assert.Equal("Магазин бонусов: ", Words.BonusShop);

        // English has no branch: the strings keep the last translation.
        Words.SetLocal(SystemLanguage.English);
        Assert.Equal("Уровень ", Words.LevelText);
        Assert.Equal("НАСТРОЙКИ", Words.MenuOptionsText);
    }

    [Fact]
    public void Rule_PurchaseOnlyWhenBalanceStaysAboveCost()
    {
        Play.Start("Menu");
        Play.Run("click Shop");
        // A balance equal to the cost buys nothing and keeps the gems.
        foreach (var (button, cost) in new[] { ("BombButton", 24), ("IceButton", 49), ("DamageButton", 99) })
        {
            // Each balance equals the cost, and the purchase is refused: both the label and the
            // Unibiller balance keep it.
            Gems(cost);
            Play.Run("click " + button);
            AssertShop(cost.ToString(), "5", "5", "5");
            Assert.Equal((decimal)cost, Unibiller.GetCurrencyBalance("gem"));
        }
        // One gem more buys, leaving one.
        Gems(25);
        Play.Run("click BombButton");
        AssertShop("1", "6", "5", "5");
        Gems(50);
        Play.Run("click IceButton");
        AssertShop("1", "6", "6", "5");
        Assert.Equal(1m, Unibiller.GetCurrencyBalance("gem"));
    }

    [Fact]
    public void Rule_FirstLaunchGiftGivenOnce()
    {
        Play.Start("Menu");
        Play.Run("wait 1");
        Assert.Equal(100m, Unibiller.GetCurrencyBalance("gem"));
        Play.Restart("Menu");
        Play.Run("wait 1");
        // Neither restart, into the menu or into a level, pays the gift again, and the level's HUD
        // shows the same 100 gems and 5 bombs.
        Play.Restart("Level 1");
        Play.Run("wait 1");
        Assert.Equal(100m, Unibiller.GetCurrencyBalance("gem"));
        Assert.Equal("100", Play.Text("GemCount"));
        Assert.Equal("5", Play.Text("BonusBomb/Count"));
        Play.Restart("Menu");
        Play.Run("click Shop");
        AssertShop("100", "5", "5", "5");
    }
}
