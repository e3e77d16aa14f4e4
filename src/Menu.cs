/*
 * Drives the NGUI buttons of the menu and game scenes: a Menu component sits on each button, and
 * OnClick picks its behaviour by comparing the GameObject's name or tag, so renaming a button
 * object changes what it does. Sound, music, speed, pause and panel state live in static fields of
 * Navigation and GameVars, and power-up stock lives in InAppScript. The bomb is shared with
 * MoveMap through the static isBombActive and MoveMap.isBombUsed flags. Power-up buttons recharge
 * by disabling their collider while Update fills a reload sprite through ShowCooldown. Freeze and
 * aura run as timed coroutines that change enemies or towers and then put them back.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Menu: MonoBehaviour
{
    /// <summary>
    /// Indexed by the digit parsed from the current level name in the "Next" branch, so entry n
    /// must be the level that follows "Level n"; e.g. "Level 1" yields 1 and loads LevelNames[1],
    /// "Level 2". After the last level, Next goes back to the menu.
    /// </summary>
    public static string[] LevelNames = new string[] {
    "Level 1",
    "Level 2",
    "Level 3",
    "Level 4",
    "Level 5",
    "Level 6",
    "Level 7",
    "Menu",
  };

    /// <summary>
    /// Cooldown length in seconds; because Update accumulates Time.deltaTime, it counts scaled time
    /// and stands still while timeScale is 0.
    /// </summary>
    private const float CooldownTime = 30.0f;
    public AudioClip[] Taps;
    public AudioSource SoundSource;
    public GameObject Panel1;
    public GameObject HelpArrow;
    public GameObject pauseWindow;
    public GameObject LevelsWindow;
    public GameObject OptionsWindow;
    public GameObject BackWindow;
    public GameObject ShopWindow;
    public GameObject[] LevelButtons;
    public GameObject LevelLabel;
    public GameObject TutorialWindow;
    public GameObject[] TutorialPages;
    public GameObject[] PowerUpButtons;
    public GameObject BonusSoundGameObject;
    public Sprite[] MusicSoundButtons;
    public Sprite OpenLevelImage;
    public UILabel SoundText;
    public UISprite ReloadImage;
    public GameObject BombRadius;
    /// <summary>
    /// Added to Navigation.timeScaling by the Fast and Slow buttons; each button instance carries
    /// its own Inspector value, and its sign decides whether a press raises or lowers the speed.
    /// </summary>
    public float timeOffset;
    public static bool MenuChk = false;
    /// <summary>
    /// Set while the bomb radius is shown; MoveMap reads it to turn the next click on the
    /// background into a bomb drop and clears it in BombFly. It is static, so Start resets it after
    /// a scene load.
    /// </summary>
    public static bool isBombActive = false;
    /// <summary>
    /// Window last opened from the main menu by Play or Options.
    /// </summary>
    public static GameObject curWindow = null;
    public static GameObject[] tmpObject;
    /// <summary>
    /// Seconds of cooldown elapsed, fed back through ShowCooldown each frame and reset to 0 when
    /// the cooldown ends.
    /// </summary>
    private float buttonCooldown;
    /// <summary>
    /// True while this power-up button is recharging; a ResetCooldowns press on another button
    /// clears it directly through GetComponent&lt;Menu&gt;.
    /// </summary>
    private bool isOnCooldown;
    private Vector3 panelOpenPos;

    void Start()
    {
        isOnCooldown = false;
        isBombActive = false;
        // Replaces the Inspector value with this object's own AudioSource; a button without one
        // keeps null and plays no tap sound.
        SoundSource = gameObject.GetComponent<AudioSource>();
        if (SoundSource != null)
        {
            SoundSource.volume = 0.3f;
        }
        // Sound and Music buttons show sprite 0 when their setting is on and sprite 1 when it is
        // off, matching the toggle in OnClick.
        if (gameObject.name == "Sound")
        {
            if (Navigation.SoundEnabled)
            {
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
            }
            else if (!Navigation.SoundEnabled)
            {
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
            }
        }
        else if (gameObject.name == "Music")
        {
            if (Navigation.MusicEnabled)
            {
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
            }
            else if (!Navigation.MusicEnabled)
            {
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
            }
        }
    }

    void Update()
    {
        // Mute follows Navigation.SoundEnabled every frame, so toggling any Sound button reaches
        // every button's tap source on the next frame.
        if (Navigation.SoundEnabled)
        {
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().mute = false;
            }
        }
        else if (!Navigation.SoundEnabled)
        {
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().mute = true;
            }
        }
        // MoveMap raises isBombUsed when a drop starts; only the BonusBomb instance consumes it by
        // clearing the flag, spending one bomb and starting its own cooldown. The bomb is
        // therefore charged when it is dropped, not when the button is pressed.
        if (MoveMap.isBombUsed)
        {
            if (gameObject.name == "BonusBomb")
            {
                MoveMap.isBombUsed = false;
                InAppScript.BombsCount--;
                InAppScript.SaveSettings();
                TurnOffBonusButton();
            }
        }
        if (isOnCooldown)
        {
            // ShowCooldown returns the elapsed time, or 0 once the cooldown has finished, and the
            // result is stored back for the next frame.
            buttonCooldown += Time.deltaTime;
            buttonCooldown = ShowCooldown(buttonCooldown);
        }
    }

    private void TurnOffBonusButton()
    {
        // Disabling the collider keeps NGUI from sending further clicks to this button;
        // ResetCooldowns also treats a disabled collider as the sign of a button on cooldown.
        isOnCooldown = true;
        ReloadImage.fillAmount = 0.0f;
        buttonCooldown = 0.0f;
        gameObject.collider.enabled = false;
    }

    private float ShowCooldown(float time)
    {
        // Fill grows linearly with elapsed time: after 15 s it is 0.5 of the 30 s cooldown. When
        // it reads 1, the button is re-enabled and tinted white, its fill is cleared and 0 is
        // returned so the counter restarts.
        ReloadImage.fillAmount = time / CooldownTime;
        if (ReloadImage.fillAmount == 1.0f)
        {
            isOnCooldown = false;
            gameObject.collider.enabled = true;
            gameObject.GetComponent<UISprite>().color = Color.white;
            ReloadImage.fillAmount = 0.0f;
            time = 0.0f;
        }
        return time;
    }

    private void MuteCheck()
    {
        // Saved as 1 for off and 2 for on, under both the Music and the Sound key.
        if (!Navigation.MusicEnabled)
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Music", 2);
        }
        if (!Navigation.SoundEnabled)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 2);
        }
        PlayerPrefs.Save();
    }

    private void ClickSound()
    {
        // Random.Range with int arguments excludes the upper bound, so the index spans every clip
        // in Taps.
        int index = UnityEngine.Random.Range(0, Taps.Length);
        if (SoundSource)
        {
            SoundSource.clip = Taps[index];
            SoundSource.Play();
        }
    }

    void OnClick()
    {
        if (GetComponent<AudioSource>() != null)
        {
            ClickSound();
        }
        // Each branch matches this button's object name or tag, and only the first match runs.
        if (gameObject.name == "Pause" || gameObject.name == "Resume")
        {
            GameObject.Find("_GM").GetComponent<Navigation>().Pause();
        }
        else if (gameObject.name == "Menu")
        {
            Application.LoadLevel("Menu");
            // Time.timeScale survives scene loads, so it is set back to 1 here; the current money
            // is written to PlayerPrefs on the way out.
            Time.timeScale = 1;
            PlayerPrefs.SetFloat("Player Money", GameVars.PlayerMoney);
            PlayerPrefs.Save();
        }
        else if (gameObject.name == "Restart")
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
        else if (gameObject.name == "BonusIce")
        {
            // The freeze is used only when stock is above 0: the button goes on cooldown, one
            // charge is saved as spent, and enemies stay frozen for 3 seconds of scaled time.
            if (InAppScript.FreezesCount > 0)
            {
                TurnOffBonusButton();
                InAppScript.FreezesCount--;
                InAppScript.SaveSettings();
                StartCoroutine(FreezeAllEnemies(3.0f));
            }
        }
        else if (gameObject.name == "BonusAura")
        {
            // Same pattern for the aura, which boosts towers for 10 seconds of scaled time.
            if (InAppScript.AurasCount > 0)
            {
                TurnOffBonusButton();
                InAppScript.AurasCount--;
                InAppScript.SaveSettings();
                StartCoroutine(BonusAuraOnTowers(10.0f));
            }
        }
        else if (gameObject.name == "BonusBomb")
        {
            // With stock, a press toggles the targeting radius, which starts at the UI camera's
            // local position. The bomb is not spent here but in Update once MoveMap reports
            // isBombUsed.
            if (InAppScript.BombsCount > 0)
            {
                if (!BombRadius.activeInHierarchy)
                {
                    BombRadius.SetActive(true);
                    isBombActive = true;
                    BombRadius.transform.localPosition = UICamera.mainCamera.transform.localPosition;
                }
                else
                {
                    BombRadius.SetActive(false);
                    isBombActive = false;
                }
            }
        }

        else if (gameObject.name == "ResetCooldowns")
        {
            // Costs 100 money and clears the cooldown of each PowerUpButtons entry whose collider
            // is disabled. The money is taken only if at least one button was reset, so a press
            // with nothing on cooldown costs nothing.
            if (GameVars.PlayerMoney >= 100)
            {
                bool isFound = false;
                foreach (GameObject item in PowerUpButtons)
                {
                    if (!item.collider.enabled)
                    {
                        isFound = true;
                        item.collider.enabled = true;
                        item.GetComponent<Menu>().ReloadImage.fillAmount = 0.0f;
                        item.GetComponent<UISprite>().color = Color.white;
                        item.GetComponent<Menu>().isOnCooldown = false;
                    }
                }
                if (isFound)
                {
                    GameVars.PlayerMoney -= 100;
                }
            }
        }
        else if (gameObject.name == "Shop" || gameObject.name == "PurchaseButton")
        {
            // Toggles the shop window; outside the Menu scene the time scale is toggled with it,
            // so the game stands still while the shop is open and runs at 1 after it closes.
            SwitchBoolean(ShopWindow);
            if (gameObject.transform.parent.name == "SmallInfoPanel")
            {
                // When the shop is opened from the small info panel, its Texture tween is rewound
                // and replayed.
                GameObject tmpTex = ShopWindow.transform.FindChild("Texture").gameObject;
                tmpTex.GetComponent<TweenColor>().ResetToBeginning();
                tmpTex.GetComponent<TweenColor>().PlayForward();
            }
            if (Application.loadedLevelName != "Menu")
            {
                SwitchTimeScale();
            }
        }
        else if (gameObject.name == "Fast" || gameObject.name == "Slow")
        {
            if (gameObject.name == "Slow")
            {
                // Slow acts only while timeScaling is above 1, and Fast only while it is below 5.
                // If the Slow button's timeOffset is -0.5, a scale of 1.5 drops to 1, after which
                // Slow has no effect.
                if (Navigation.timeScaling > 1.0f)
                {
                    Navigation.timeScaling += timeOffset;
                }
            }
            else if (gameObject.name == "Fast")
            {
                if (Navigation.timeScaling < 5.0f)
                {
                    Navigation.timeScaling += timeOffset;
                }
            }
        }
        else if (gameObject.name == "NextWave")
        {
            // Skipping ahead is allowed only once waveDelayTimer is 20 or below, or when no
            // enemies remain.
            if (GameVars.waveDelayTimer <= 20.0f || GameVars.EnemyCount == 0)
            {
                GameVars.waveDelayTimer = 0.0f;
            }
        }
        else if (gameObject.name == "Next")
        {
            // The tutorial leads into Level 1; other levels are looked up in LevelNames using only
            // the first digit of the scene name, so "Level 3" loads LevelNames[3], which is "Level
            // 4".
            if (Application.loadedLevelName == "Tutorial")
            {
                Application.LoadLevel("Level 1");
            }
            else
            {
                int nextLevel = Int32.Parse(Regex.Match(Application.loadedLevelName, @"\d").Value);
                Application.LoadLevel(LevelNames[nextLevel]);
            }


        }
        // OPTIONS
        else if (gameObject.name == "Sound")
        {
            // Flips the setting, shows sprite 0 for on and 1 for off, then persists both settings
            // through MuteCheck.
            if (!Navigation.SoundEnabled)
            {
                Navigation.SoundEnabled = true;
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
            }
            else if (Navigation.SoundEnabled)
            {
                Navigation.SoundEnabled = false;
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
            }
            MuteCheck();
        }
        else if (gameObject.name == "Music")
        {
            if (!Navigation.MusicEnabled)
            {
                Navigation.MusicEnabled = true;
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
            }
            else if (Navigation.MusicEnabled)
            {
                Navigation.MusicEnabled = false;
                gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
            }
            MuteCheck();
        }
        // MENU
        else if (gameObject.tag == "levelbutton" && Application.loadedLevelName == "Menu")
        {
            if (gameObject.name == "Level 1")
            {
                // GetInt returns 0 for a missing key, so the very first start of Level 1 sets
                // Navigation.FirstLaunch and stores 5; later starts load the level without setting
                // the flag.
                if (PlayerPrefs.GetInt("firstLaunch") < 5)
                {
                    Application.LoadLevel(gameObject.name);
                    Navigation.FirstLaunch = true;
                    PlayerPrefs.SetInt("firstLaunch", 5);
                    PlayerPrefs.Save();
                }
                else
                {
                    Application.LoadLevel(gameObject.name);
                }
            }
            else
            {
                Application.LoadLevel(gameObject.name);
            }
        }
        else if (gameObject.name == "Play")
        {
            // Play and Options act only in the OnMenu state: they show their window, hide
            // BackWindow, record the window in curWindow and advance Navigation.State. The first
            // two level labels get Words.LevelText followed by their number.
            if (Navigation.State == Navigation.MenuStates.OnMenu)
            {
                LevelsWindow.SetActive(true);
                BackWindow.SetActive(false);
                curWindow = LevelsWindow;
                Navigation.State = Navigation.MenuStates.OnLevels;
                GameObject.Find("UI Root/LevelsBackground/Level 1/Label").GetComponent<UILabel>().text = Words.LevelText + "1";
                GameObject.Find("UI Root/LevelsBackground/Level 2/Label").GetComponent<UILabel>().text = Words.LevelText + "2";
            }
        }
        else if (gameObject.name == "Options")
        {
            if (Navigation.State == Navigation.MenuStates.OnMenu)
            {
                OptionsWindow.SetActive(true);
                BackWindow.SetActive(false);
                curWindow = OptionsWindow;
                Navigation.State = Navigation.MenuStates.OnOptions;
            }
        }
        else if (gameObject.name == "Back")
        {
            // Back hides whatever object is its parent, so it must sit inside the Levels or
            // Options window it closes; it then restores BackWindow and the OnMenu state.
            if (Navigation.State == Navigation.MenuStates.OnOptions || Navigation.State == Navigation.MenuStates.OnLevels)
            {
                gameObject.transform.parent.gameObject.SetActive(false);
                BackWindow.SetActive(true);
                Navigation.State = Navigation.MenuStates.OnMenu;
            }
        }
        else if (gameObject.name == "Help")
        {
            // Opening help freezes the game with timeScale 0 and replays the BlackScreen fade;
            // Close, and NextPage on the last page, set timeScale back to 1.
            TutorialWindow.SetActive(true);
            GameObject tmp = TutorialWindow.transform.FindChild("BlackScreen").gameObject;
            tmp.GetComponent<TweenColor>().ResetToBeginning();
            tmp.GetComponent<TweenColor>().PlayForward();
            Time.timeScale = 0.0f;
        }
        else if (gameObject.name == "Close")
        {
            TutorialWindow.SetActive(false);
            Time.timeScale = 1.0f;
        }
        else if (gameObject.name == "NextPage")
        {
            // Pages advance from 0 to 1 to 2; in any other state, including page 2, NextPage
            // closes the window. PrevPage steps back and does nothing on page 0.
            if (TutorialPages[0].activeInHierarchy)
            {
                TutorialPages[1].SetActive(true);
                TutorialPages[0].SetActive(false);
            }
            else if (TutorialPages[1].activeInHierarchy)
            {
                TutorialPages[2].SetActive(true);
                TutorialPages[1].SetActive(false);
            }
            else
            {
                TutorialWindow.SetActive(false);
                Time.timeScale = 1.0f;
            }
        }
        else if (gameObject.name == "PrevPage")
        {
            if (TutorialPages[1].activeInHierarchy)
            {
                TutorialPages[0].SetActive(true);
                TutorialPages[1].SetActive(false);
            }
            else if (TutorialPages[2].activeInHierarchy)
            {
                TutorialPages[1].SetActive(true);
                TutorialPages[2].SetActive(false);
            }
        }

        else if (gameObject.name == "PanelButton")
        {
            // Closing slides the parent panel to an x that depends on the aspect ratio while y is
            // kept: a 4:3 screen (1.33) falls inside the range and goes to 900, and a 16:9 screen
            // (1.78) goes to 1090. Reopening tweens back to the saved position.
            if (Navigation.panelState == Navigation.PanelStates.Open)
            {
                Navigation.panelState = Navigation.PanelStates.Close;
                // Remembers the open position so the reopen tween can return there; panelOpenPos
                // belongs to this instance, so opening and closing must use the same button.
                panelOpenPos = gameObject.transform.parent.gameObject.transform.localPosition;
                if (((float)Screen.width / (float)Screen.height) > 1.142857f && ((float)Screen.width / (float)Screen.height) < 1.6f)
                {
                    TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, new Vector2(900, gameObject.transform.parent.transform.localPosition.y));
                }
                else
                {
                    TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, new Vector2(1090, gameObject.transform.parent.transform.localPosition.y));
                }
            }
            else
            {
                Navigation.panelState = Navigation.PanelStates.Open;
                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, panelOpenPos);
            }
            // HelpArrow is shown or hidden on every panel toggle; SwitchBoolean returns the same
            // object, so the assignment leaves the field unchanged.
            HelpArrow = SwitchBoolean(HelpArrow);
        }
        else if (gameObject.name == "SmallPanelButton")
        {
            // Uses the same open and close scheme for the small panel, but closes it to a fixed x
            // of 824.907 whatever the aspect ratio.
            if (Navigation.smallPanelState == Navigation.PanelStates.Open)
            {
                Navigation.smallPanelState = Navigation.PanelStates.Close;
                panelOpenPos = gameObject.transform.parent.gameObject.transform.localPosition;
                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, new Vector2(824.907f, gameObject.transform.parent.transform.localPosition.y));
            }
            else
            {
                Navigation.smallPanelState = Navigation.PanelStates.Open;
                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, panelOpenPos);
            }
        }
        // BONUS BUTTONS
        else if (gameObject.tag == "bonusbutton")
        {
            // Each purchase requires the crystal balance to stay above 0 after paying: 15 crystals
            // at a cost of 10 buys, but 10 at a cost of 10 does not. On success, Unibiller is
            // debited and the local stock is saved.
            if (gameObject.name == "BombButton")
            {
                if (InAppScript.CrystallsCount - InAppScript.bombCost > 0)
                {
                    Unibiller.DebitBalance("gem", InAppScript.bombCost);
                    InAppScript.BombsCount++;
                    InAppScript.SaveSettings();

                }
            }
            else if (gameObject.name == "IceButton")
                if (InAppScript.CrystallsCount - InAppScript.iceCost > 0)
                {
                    Unibiller.DebitBalance("gem", InAppScript.iceCost);
                    InAppScript.FreezesCount++;
                    InAppScript.SaveSettings();
                }
            if (gameObject.name == "DamageButton")
            {
                if (InAppScript.CrystallsCount - InAppScript.auraCost > 0)
                {
                    Unibiller.DebitBalance("gem", InAppScript.auraCost);
                    InAppScript.AurasCount++;
                    InAppScript.SaveSettings();
                }
            }
            // The cached crystal count is refreshed from Unibiller after every bonus button press,
            // whether or not anything was bought.
            InAppScript.CrystallsCount = (int)Unibiller.GetCurrencyBalance("gem");
        }
    }


    System.Collections.IEnumerator FreezeAllEnemies(float time)
    {
        // Each enemy in GameVars.EnemyList is stopped and gets a clone of its IceColb attached as
        // a child. The clone replaces the reference in IceColb, so the release loop hides that
        // clone; it is sized like the enemy sprite and drawn one depth above it.
        foreach (GameObject enemy in GameVars.EnemyList)
        {
            EnemyAI enm = enemy.GetComponent<EnemyAI>();
            enm.CurrentSpeed = 0.0f;
            enm.IceColb = NGUITools.AddChild(enemy, enm.IceColb);
            enm.IceColb.transform.localPosition = Vector3.zero;
            enm.IceColb.GetComponent<UISprite>().width = enemy.GetComponent<UISprite>().width;
            enm.IceColb.GetComponent<UISprite>().height = enemy.GetComponent<UISprite>().height;
            enm.IceColb.GetComponent<UISprite>().depth = (enemy.GetComponent<UISprite>().depth) + 1;
            enm.IceColb.SetActive(true);
        }
        // The freeze sound plays only when sound is enabled.
        AudioSource src = BonusSoundGameObject.transform.FindChild("FreezeSound").GetComponent<AudioSource>();
        if (Navigation.SoundEnabled)
        {
            src.Play();
        }

        // WaitForSeconds runs on scaled time, so pausing with timeScale 0 lengthens the freeze.
        yield return new WaitForSeconds(time);

        // Enemies still in the list at the end get BaseSpeed back and have their ice hidden.
        foreach (GameObject enemy in GameVars.EnemyList)
        {
            EnemyAI enm = enemy.GetComponent<EnemyAI>();
            enm.CurrentSpeed = enm.BaseSpeed;
            enm.IceColb.SetActive(false);
        }
    }

    System.Collections.IEnumerator BonusAuraOnTowers(float time)
    {
        // Saves each tower's stats before boosting so the exact values can be restored; towers
        // built during the aura are not in the dictionary and keep their values. A tower still
        // under an earlier aura is skipped, so only that aura saves and restores its stats.
        Dictionary<GameObject, float[]> baseStats = new Dictionary<GameObject, float[]>();
        foreach (GameObject tower in GameVars.TurretsList)
        {
            if (tower.GetComponent<TurretAI>().BonusAura.activeSelf)
                continue;
            baseStats[tower] = new float[] { tower.GetComponent<TurretAI>().attackSpeed, tower.GetComponent<TurretAI>().Damage };
            tower.GetComponent<TurretAI>().BonusAura.SetActive(true);
            // The boost multiplies attack speed by 1.5 and damage by 2. A tower with Damage 10 and
            // attackSpeed 2 runs at 20 and 3 for the duration, then gets 10 and 2 back.
            tower.GetComponent<TurretAI>().attackSpeed = tower.GetComponent<TurretAI>().attackSpeed * 1.5f;
            tower.GetComponent<TurretAI>().Damage = tower.GetComponent<TurretAI>().Damage * 2.0f;
        }

        AudioSource src = BonusSoundGameObject.transform.FindChild("AuraSound").GetComponent<AudioSource>();
        if (Navigation.SoundEnabled)
        {
            src.Play();
        }

        yield return new WaitForSeconds(time);

        // Every listed tower has its aura effect hidden, but only towers saved above have their
        // stats restored.
        foreach (GameObject tower in GameVars.TurretsList)
        {
            tower.GetComponent<TurretAI>().BonusAura.SetActive(false);
            float[] stats;
            if (baseStats.TryGetValue(tower, out stats))
            {
                tower.GetComponent<TurretAI>().attackSpeed = stats[0];
                tower.GetComponent<TurretAI>().Damage = stats[1];
            }
        }
    }

    private GameObject SwitchBoolean(GameObject obj)
    {
        // Uses activeInHierarchy, so an object whose parent is inactive counts as off and gets
        // activated; the same object is returned.
        if (obj.activeInHierarchy)
        {
            obj.SetActive(false);
        }
        else
        {
            obj.SetActive(true);
        }
        return obj;
    }

    private void SwitchTimeScale()
    {
        // Any nonzero scale goes to 0 and 0 goes to 1, so a scale of 2 becomes 0 on open and 1 on
        // close.
        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
        }
        else if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }
}
