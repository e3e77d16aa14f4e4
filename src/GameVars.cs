/*
 * Runs one level scene. Awake sizes the side panel, starts a random music track and an ambient
 * loop, and applies the level's starting money and first-wave delay. It also builds the enemy
 * waypoint arrays for EnemyAI and collects the tower places, and Start then clears the shared
 * counters and flags. Most game state is kept in public statics so other scripts can reach money,
 * life, wave number, enemy lists and pause flags. Start must reset those statics because C#
 * statics keep their values across scene loads. Each frame Update refreshes the HUD labels, help
 * arrows and wave countdown, then checks for defeat or victory, whose end-of-level handling runs
 * once under a counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameVars : MonoBehaviour
{

    /// <summary>
    /// Value before any level runs; LevelSettings overwrites it for each listed scene name, and
    /// Start leaves it alone, so the level's amount stands.
    /// </summary>
    public static float PlayerMoney = 200f;
    public static int waveNumber;
    public static int EnemyCount;
    public static int TurretCount;
    public static int passedEnemies;
    public static int killedEnemies;
    public static int hardLevelWavesCount;

    public static float BaseLife = 100f;
    /// <summary>
    /// Seconds until the next wave; Update lowers it by frame time times Navigation.timeScaling and
    /// shows it with one decimal.
    /// </summary>
    public static float waveDelayTimer;
    public static float waveCooldown = 90.0f;


    public static bool MenuCheck = false;
    public static bool PauseCheck = false;
    public static bool isOver = false;
    public static bool lose = false;
    public static bool ErrorText = false;
    public static bool upgradeCheck = false;
    public static bool isTowerPlaced = false;

    public GameObject[] Towers;
    public GameObject[] Path;
    public GameObject[] Path2;
    public GameObject[] FlyPath;
    public GameObject[] Stars;
    public GameObject[] disableObjects;
    public GameObject NextWaveButton;
    public GameObject NextWaveHelpArrow;
    public GameObject PanelHelpArrow;
    public GameObject Coin;

    public AudioClip[] Music;
    public AudioClip AmbientClip;
    public AudioClip ErrorSound;
    public AudioSource ambient;

    public UILabel LifeText;
    public UILabel MoneyText;
    public UILabel WaveText;
    public UILabel WaveNumberText;
    public UILabel EnemiesNumText;
    public UILabel SpeedText;
    public UILabel LevelText;
    public UILabel VictoryCrystalLabel;
    public GameObject panel;

    public Sprite[] BaseSprites;

    /// <summary>
    /// Both lists are created anew in Awake; EnemyList.Count decides normal-level victory and
    /// whether the next-wave hint is shown.
    /// </summary>
    public static List<GameObject> TurretsList;
    public static List<GameObject> EnemyList;

    /// <summary>
    /// Filled in Awake with every scene object tagged towerplace.
    /// </summary>
    public static List<GameObject> Places;

    public static GameObject CurrentTower;
    public static GameObject CurrentPlace;
    public static GameObject CoinPrefab;

    public static GameObject[] ArrayOfTowers;
    public static GameObject[] ArrayOfButtons;
    public static GameObject[] SpawnPoints;

    public static Sprite[] StaticBaseSprites;


    public enum MouseStates
    {
        Default,
        Placing,
    }
    public static MouseStates mouseState;

    Collider NextWaveButtonCollider;
    UISprite NextWaveButtonSprite;

    /// <summary>
    /// cnt lets the defeat or victory handling run only on its first frame; startCnt does the same
    /// for enabling the next-wave button after the first tower is placed.
    /// </summary>
    int cnt = 0, startCnt = 0;

    private void Awake()
    {
        //Установка левого края панели в зависимости от соотношения сторон экрана
        if ((float)Screen.width / (float)Screen.height > 1.1428572f && (float)Screen.width/(float)Screen.height < 1.6f)
        {
            panel.GetComponent<UISprite>().leftAnchor.absolute = 40;
        }
        else
        {
            panel.GetComponent<UISprite>().leftAnchor.absolute = 205;
        }

        if (GetComponent<AudioSource>() != null)
            GetComponent<AudioSource>().clip = Music[Random.Range(0, Music.Length)];

        GetComponent<AudioSource>().Play();

        CreateAmbientSound();
        // Awake runs before Start, so the money and first-wave delay set here survive, while Start
        // clears the other counters.
        LevelSettings();
        FindPath();

        TurretsList = new List<GameObject>();
        EnemyList = new List<GameObject>();
        Places = new List<GameObject>();
        // The lists are rebuilt for each scene load, so objects from a previous level are not
        // kept.
        Places.AddRange(GameObject.FindGameObjectsWithTag("towerplace"));
        ArrayOfTowers = Towers;
        CoinPrefab = Coin;

        LevelText.text = Application.loadedLevelName;
        if (LevelText.text == "HardLevel")
            LevelText.text = "Hard Level";
        TurretMenu.ErrorSound = ErrorSound;

        MuteCheck();

        NextWaveButtonCollider = NextWaveButton.GetComponent<Collider>();//коллайдер кнопки следующей волны
        NextWaveButtonSprite = NextWaveButton.GetComponent<UISprite>();//спрайт кнопки следующей волны
        // The next-wave button stays unclickable until Update sees the first tower placed.
        NextWaveButtonCollider.enabled = false;//Отключение кнопки следующей волны
    }

    void Start()
    {
        // Because statics outlive the previous scene, every counter and flag is reset here for the
        // new level.
        cnt = startCnt = hardLevelWavesCount = waveNumber = killedEnemies = passedEnemies = TurretCount = EnemyCount  = 0;
        isTowerPlaced = upgradeCheck = ErrorText = MenuCheck = lose = isOver = PauseCheck = false;
        Navigation.panelState = Navigation.smallPanelState = Navigation.PanelStates.Open;
        StaticBaseSprites = BaseSprites;
        BaseLife = 100f;
        waveCooldown = 90;

        ambient.Play();
        // Time.timeScale persists across scene loads, so it is set back to 1 here.
        Time.timeScale = 1;
    }

    void FindPath()
    {
        // A missing path object leaves the inspector array as it was, and EnemyAI then receives
        // that array.
        Path = CreatePath("spawn1Way", Path);
        Path2 = CreatePath("spawn2Way", Path2);
        FlyPath = CreatePath("flyingWay", FlyPath);

        EnemyAI.CommonPath = Path;
        EnemyAI.CommonPath2 = Path2;
        EnemyAI.FlyPath = FlyPath;
    }

    /// <summary>
    /// Returns a new array of the named object's children ordered by the number in their names, or
    /// the passed array unchanged when no object has that name.
    /// </summary>
    GameObject[] CreatePath(string pathName,GameObject [] path)
    {
        GameObject obj = GameObject.Find(pathName);
        if (obj != null)
        {
            path = new GameObject[obj.transform.childCount];
            for (int i = 0; i < obj.transform.childCount; i++)
                path[i] = obj.transform.GetChild(i).gameObject;

            SortByName(path);
        }
        else
        {
            Debug.Log("Can't find this path: " + pathName);
        }

        return path;
    }

    /// <summary>
    /// Sorts in place by the first run of digits in each name, compared as numbers: point10,
    /// point2, point1 give 10, 2, 1 and end as point1, point2, point10. Pass i swaps arr[i] with
    /// each earlier larger element, which inserts it into the sorted prefix. A name with no digits
    /// makes int.Parse throw.
    /// </summary>
    void SortByName(GameObject[] arr)
    {
        int val, val_;

        for (int i = 0; i < arr.Length; i++)
        {
            val = int.Parse(System.Text.RegularExpressions.Regex.Match(arr[i].name, @"\d+").Value);
            for (int j = 0; j < i; j++)
            {
                val_ = int.Parse(System.Text.RegularExpressions.Regex.Match(arr[j].name, @"\d+").Value);
                if (val < val_)
                {
                    GameObject tmp = arr[i];
                    arr[i] = arr[j];
                    arr[j] = tmp;
                }
            }
        }
    }

    /// <summary>
    /// Scene names not listed here, such as Tutorial, keep whatever PlayerMoney and waveDelayTimer
    /// already hold.
    /// </summary>
    void LevelSettings()
    {
        if(Application.loadedLevelName == "Level 1")
        {
            PlayerMoney = 400;
            waveDelayTimer = 10f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "Level 2")
        {
            PlayerMoney = 400;
            waveDelayTimer = 10f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "Level 3")
        {
            PlayerMoney = 800;
            waveDelayTimer = 20f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "Level 4")
        {
            PlayerMoney = 500;
            waveDelayTimer = 10f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "Level 5")
        {
            PlayerMoney = 500;
            waveDelayTimer = 10f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "Level 6")
        {
            PlayerMoney = 500;
            waveDelayTimer = 10f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "Level 7")
        {
            PlayerMoney = 1000;
            waveDelayTimer = 25f;//Время до начала первой волны
        }
        else
        if (Application.loadedLevelName == "HardLevel")
        {
            PlayerMoney = 5000;
            waveDelayTimer = 25f;//Время до начала первой волны
        }
    }

    void CreateAmbientSound()
    {
        // The ambient loop gets its own child object, separate from the music AudioSource on this
        // object, so the two are muted and stopped independently.
        GameObject go = NGUITools.AddChild(gameObject);
        ambient = go.AddComponent<AudioSource>();
        ambient.playOnAwake = true;
        ambient.loop = true;
        ambient.volume = 0.5f;
        if (Navigation.SoundEnabled)
            ambient.mute = false;
        else if (!Navigation.SoundEnabled)
            ambient.mute = true;

        ambient.clip = AmbientClip;
    }

    /// <summary>
    /// Applies the music and sound settings to the two sources; Update calls it every frame until
    /// isOver is set, so a changed setting takes effect at once.
    /// </summary>
    void MuteCheck()
    {
        if(Navigation.MusicEnabled)
        {
            if (GetComponent<AudioSource>() != null)
                GetComponent<AudioSource>().mute = false;
        }
        else if (!Navigation.MusicEnabled)
        if (GetComponent<AudioSource>() != null)
                GetComponent<AudioSource>().mute = true;

        if (Navigation.SoundEnabled)
        {
            if (ambient)
                ambient.mute = false;
        }
        else if (!Navigation.SoundEnabled || PauseCheck)
        {
            if (ambient)
                ambient.mute = true;
        }
    }

    void Update()
    {
        
        if (!isOver)
        {
            MuteCheck();
        }
        
        MoneyText.text = PlayerMoney.ToString("F0");
        LifeText.text = BaseLife.ToString() + string.Empty;
        SpeedText.text = Words.LevelTimeSpeedText + Navigation.timeScaling.ToString();
        // Shows progress out of ten waves; the HardLevel branch below replaces this text.
        WaveNumberText.text = Words.LevelWaveText + waveNumber.ToString() + "/10";
        EnemiesNumText.text = Words.LevelEnemiesCountText + EnemyCount.ToString();

        // HardLevel always shows the countdown and never ends by wave count; in the shown code
        // only defeat ends it.
        if(Application.loadedLevelName == "HardLevel")
        {
            //Смена текстов
            WaveText.text = Words.LevelNextWaveText + waveDelayTimer.ToString("F1");
            WaveNumberText.text = Words.HardLevelWaveText;
        }
        else//Если не бесконечный уровень:
        {
            //Смена текстов
            if (waveNumber == 10)
                WaveText.text = Words.LevelLastWaveText;
            else if (waveNumber == 0)
                WaveText.text = Words.FirstWaveText;
            else
                WaveText.text = Words.LevelNextWaveText + waveDelayTimer.ToString("F1");

            // A normal level is won once waveNumber reaches 10 and EnemyList is empty.
            if (waveNumber == 10 && EnemyList.Count == 0)
                isOver = true;
        }

        //Подсказки
        if (GetComponent<Navigation>().TutorialWindow.activeInHierarchy)
            PanelHelpArrow.SetActive(false);//Выключение индикатора на панели
        else if (!isTowerPlaced)
            PanelHelpArrow.SetActive(true);//Включение индикатора на панели


        // startCnt makes this run once, so later changes to the button are not overridden every
        // frame.
        if (isTowerPlaced && startCnt < 1)//Если башня была построена - отключить индикатор на панели, включить индикатор на начале волны, активировать кнопку
        {
            PanelHelpArrow.SetActive(false);//Выключение индикатора на панели
            NextWaveButtonCollider.enabled = true;//Включить кнопку
            if (NextWaveButtonSprite.color != Color.white)
                NextWaveButtonSprite.color = Color.white;//Включить вид кнопки
            startCnt++;//Показать только 1 раз
        }

        //Если нет врагов и открыто меню на панели, индикатор на начале волны выключен и туториал закрыт - показать подсказку
        if (EnemyList.Count == 0 && !PanelHelpArrow.activeInHierarchy && !GetComponent<Navigation>().TutorialWindow.activeInHierarchy)
            NextWaveHelpArrow.SetActive(true);
        else
            NextWaveHelpArrow.SetActive(false);


        // The countdown holds while waveNumber is 0 in normal levels and during pause; at
        // timeScaling 2 it falls twice as far per frame.
        if (waveDelayTimer > 0 && PauseCheck == false)
        {
            if (waveNumber != 0 || Application.loadedLevelName == "HardLevel")
            {
                waveDelayTimer -= Time.deltaTime * Navigation.timeScaling;
            }
        }//Если время до начала волны больший нуля, то идти к 0


        if (BaseLife <= 0)//При падении жизней базы до 0 - поражение
        {
            isOver = true;
            lose = true;
        }

        
        if(isOver && lose)//Если есть поражение
        {
            if (cnt < 1)
            {
                if(Application.loadedLevelName == "HardLevel")
                {
                    // Only HardLevel reports how many waves were survived, on the PassedWaves
                    // label and in Navigation.hardLevelInfo.
                    GameObject.Find("PassedWaves").GetComponent<UILabel>().text = "Waves passed: " + hardLevelWavesCount;
                }

                LifeText.text = 0 + "%";

                Navigation.timeScaling = 1.0f;

                // Both audio sources are silenced; MuteCheck no longer runs once isOver is set, so
                // it cannot unmute them.
                gameObject.GetComponent<AudioSource>().mute = true;
                ambient.Stop();
                GameObject loseWindow = UICamera.mainCamera.transform.FindChild("LoseWindow").gameObject;
                loseWindow.SetActive(true);

                //Анимация во фронт
                Vector3 position = loseWindow.transform.localPosition;
                position.y += 1000;
                loseWindow.transform.localPosition = position;

                position.y -= 1000;
                TweenPosition.Begin(loseWindow, 0.3f, position);

                if (Navigation.MusicEnabled)
                    loseWindow.GetComponent<AudioSource>().Play();

                if (Application.loadedLevelName == "HardLevel")
                    Navigation.hardLevelInfo = hardLevelWavesCount;

                foreach (var obj in disableObjects)
                    obj.SetActive(false);

                cnt++;
            }

        }
        else if (isOver)//Если нет поражения
        {
            // OnVictory is called every frame after winning; its cnt check makes the rewards and
            // window happen once.
            OnVictory();
        }


    }

    void OnVictory()
    {
        //Условия победы
        if (cnt < 1)
        {
            Time.timeScale = 1;

            // Reward by remaining life: 100 or more keeps all stars and gives 100 gems; above 60
            // and below 100 removes the third star and gives 50; 60 or less removes the second and
            // third and gives 25. Stars needs at least three entries. The balance is held by
            // Unibiller and copied into InAppScript.CrystallsCount.
            if(BaseLife < 100 && BaseLife > 60)
            {
                Destroy(Stars[2]);
                Unibiller.CreditBalance("gem", 50);
                InAppScript.CrystallsCount = (int)Unibiller.GetCurrencyBalance("gem");
            }
            else
            if (BaseLife <= 60)
            {
                Destroy(Stars[2]);
                Destroy(Stars[1]);
                Unibiller.CreditBalance("gem", 25);
                InAppScript.CrystallsCount = (int)Unibiller.GetCurrencyBalance("gem");
            }
            else
            {
                Unibiller.CreditBalance("gem", 100);
                InAppScript.CrystallsCount = (int)Unibiller.GetCurrencyBalance("gem");
            }


            gameObject.GetComponent<AudioSource>().mute = true;
            ambient.Stop();
            GameObject victory = UICamera.mainCamera.transform.FindChild("VictoryWindow").gameObject;
            victory.SetActive(true);
            // The window is stretched to the screen resolution and its anchors reset before it is
            // tweened into place.
            victory.GetComponent<UITexture>().height = Screen.currentResolution.height;
            victory.GetComponent<UITexture>().width = Screen.currentResolution.width;
            victory.GetComponent<UITexture>().ResetAnchors();
            TweenPosition.Begin(victory, 0.8f, new Vector2(6.103516e-05f, 0));
            
            if (Navigation.MusicEnabled)
                victory.GetComponent<AudioSource>().Play();

            foreach(var star in Stars)
            {
                star.GetComponent<Animator>().SetTrigger("Move");
            }

            foreach (var obj in disableObjects)
                obj.SetActive(false);

            if(Application.loadedLevelName != "HardLevel" && Application.loadedLevelName != "Tutorial")
            {
                // Only the first digit of the level name is stored, so a "Level 12" would save 1;
                // replaying an earlier level keeps the higher progress.
                PlayerPrefs.SetInt("GameProgress", System.Math.Max(PlayerPrefs.GetInt("GameProgress"), int.Parse(System.Text.RegularExpressions.Regex.Match(Application.loadedLevelName, @"\d").Value)));

                //Сохранение прогресса игры
                InAppScript.SaveSettings();
            }
            
            cnt ++;
        }

    }

    /// <summary>
    /// Saves bonus counts and progress on quit, besides the save after each won level.
    /// </summary>
    public void OnApplicationQuit()
    {
        InAppScript.SaveSettings();
    }

    
}
