/*
 * Drives menu and in-level navigation for a Unity scene, branching on the loaded scene name. In
 * the "Menu" scene, Awake unlocks the first level entries, Start restores the music and sound
 * flags from PlayerPrefs, and Update reapplies those flags to the audio sources every frame. In
 * other scenes, Awake looks up the HUD panels by name, Update mirrors panelState onto the panel
 * button, and Pause slides those panels away or back. The Escape key goes through NavigationMenu,
 * which backs out of submenus, returns to "Menu" or toggles pause. Static fields carry menu, panel
 * and audio state across scene loads.
 */
using UnityEngine;

public class Navigation : MonoBehaviour
{
    /// <summary>
    /// This field is static, so it survives a scene load, and Start reads it on returning to "Menu"
    /// to reopen the level list.
    /// </summary>
    public static MenuStates State = MenuStates.OnMenu;
    public enum  MenuStates
    {
        OnMenu, 
        OnLevels,
        OnOptions,
    }
    public GameObject pauseWindow;      
    public GameObject TutorialWindow;
    public GameObject LevelWindow;
    public GameObject BackWindow;
    public GameObject[] Levels; 
    public GameObject[] LevelButtons;
    public GameObject SoundButton;
    public GameObject MusicButton;
    public Sprite[] MusicSprites;
    public Sprite[] SoundSprites;
    public Sprite[] PanelButtonImages;
    public AudioSource[] Sounds;
    public AudioSource[] Music;
    private int[] LevelProgress;
    private int GameProgress;
    private UISprite PanelButton;
    private GameObject HelpArrow1;
    private GameObject InfoPanel;
    private GameObject Panel;
    private GameObject SmallPanel;
    /// <summary>
    /// Holds Panel's x position, saved when pausing so Pause can slide the panel back on resume.
    /// </summary>
    private float panelX;

    public static PanelStates panelState = PanelStates.Open;
    public enum PanelStates
    {
        Open,
        Close,
    }

    public static PanelStates smallPanelState = PanelStates.Open;

    public static int hardLevelInfo = 0;
    public static float timeScaling;
    /// <summary>
    /// Set from PlayerPrefs in Start and read by MuteUnmute every frame in the "Menu" scene.
    /// </summary>
    public static bool SoundEnabled;
    public static bool MusicEnabled;
    public static bool FirstLaunch;
    public static bool isQuitting;
	void  Awake ()
    {
        isQuitting = false;
        if (Application.loadedLevelName == "Menu")
        {
            // With GameProgress 1 the loop runs for i = 0 and 1, so Levels needs at least two
            // entries and the first two get unlocked, labelled Words.LevelText followed by 1 and
            // 2.
            GameProgress = 1;

            for (int i = 0; i < GameProgress + 1; i++)
            {
                // Only entries whose collider is still off are changed, so entries that are
                // already enabled are left as they are.
                if (!Levels[i].collider.enabled)
                {
                    Debug.Log(Levels[i].name);
                    Levels[i].GetComponent<BoxCollider>().enabled = true;
                    Levels[i].GetComponent<UISprite>().spriteName = "podlozhka_middle";
                    Levels[i].GetComponent<Menu>().LevelLabel.SetActive(true);
                    Levels[i].GetComponent<UISprite>().color = Color.white;
                    Levels[i].transform.FindChild("Label").GetComponent<UILabel>().text = Words.LevelText  + (i+1);
                }

            }
            print(GameObject.Find("LevelsBackground"));
        }
        else
        {
            // Any scene other than "Menu" must contain objects with these names, because Update
            // and Pause use these references directly.
            PanelButton = GameObject.Find("PanelButton").GetComponent<UISprite>();
            HelpArrow1 = GameObject.Find("HelpArrow1");
            InfoPanel = GameObject.Find("InfoPanel");
            Panel = GameObject.Find("Panel");
            SmallPanel = GameObject.Find("SmallInfoPanel");
        }
     }
    void Start()
    {
        timeScaling = 1;
        if (Application.loadedLevelName == "Menu")
        {
            // GetInt returns 0 for a missing key, so on a first run both values are 0. Values 0
            // and 2 mean enabled and 1 means disabled, and a 0 is rewritten as 2. Any other stored
            // value matches no branch and leaves the static flag and button sprite unchanged.
            int MusicAlreadyPlayedValue = PlayerPrefs.GetInt("Music");
            int SoundAlreadyPlayedValue = PlayerPrefs.GetInt("Sound");



            if (MusicAlreadyPlayedValue == 0 || MusicAlreadyPlayedValue == 2)
            {
                MusicEnabled = true;
                MusicButton.GetComponent<UISprite>().spriteName = MusicSprites[0].name;
                PlayerPrefs.SetInt("Music", 2);
            }

            else if (MusicAlreadyPlayedValue == 1)
            {
                MusicEnabled = false;
                MusicButton.GetComponent<UISprite>().spriteName = MusicSprites[1].name;
            }






            if (SoundAlreadyPlayedValue == 0 || SoundAlreadyPlayedValue == 2)
            {
                SoundEnabled = true;
                PlayerPrefs.SetInt("Sound", 2);
                SoundButton.GetComponent<UISprite>().spriteName = SoundSprites[0].name;
            }
            else if (SoundAlreadyPlayedValue == 1)
            {
                SoundButton.GetComponent<UISprite>().spriteName = SoundSprites[1].name;
                SoundEnabled = false;
            }
            // Writes the rewritten keys to storage immediately.
            PlayerPrefs.Save();

            // State is still OnLevels when returning from a level, so the level list opens instead
            // of the back window.
            if (State == MenuStates.OnLevels)
            {
                LevelWindow.SetActive(true);
                BackWindow.SetActive(false);
            }
        }
        // The flag is cleared before the tutorial opens, so it shows only once per true value.
        // Setting timeScale to 0 freezes the level behind it.
        if (FirstLaunch && Application.loadedLevelName == "Level 1")
        {
            FirstLaunch = false;
            TutorialWindow.SetActive(true);
            Menu.tmpObject = LevelButtons;
            GameObject BlackScreen = TutorialWindow.transform.FindChild("BlackScreen").gameObject;
            BlackScreen.GetComponent<TweenColor>().ResetToBeginning();
            BlackScreen.GetComponent<TweenColor>().PlayForward();
            Time.timeScale = 0;
        }


    }
	void Update ()
	{
	    if (Input.GetKeyDown( KeyCode.Escape) )
	    {

	        NavigationMenu();
	    }
        // In levels, the panel button sprite and help arrow follow the static panelState every
        // frame, and the arrow shows only when the panel is closed. In "Menu", the mute flags are
        // reapplied, so a toggle takes effect on the next frame.
        if (Application.loadedLevelName != "Menu")
        {
            if (panelState == PanelStates.Open)
            {
                PanelButton.spriteName = PanelButtonImages[0].name;
                HelpArrow1.SetActive(false);
            }
            else
            {
                PanelButton.spriteName = PanelButtonImages[1].name;
                HelpArrow1.SetActive(true);
            }
        }
        else
        {
            MuteUnmute();
        }


	}

    /// <summary>
    /// Sets each source's mute to the opposite of its flag. For example, SoundEnabled false mutes
    /// every entry in Sounds and leaves Music to MusicEnabled.
    /// </summary>
    void MuteUnmute()
    {
        if (SoundEnabled == true)
        {
            foreach (AudioSource ASSound in Sounds)
            {
                ASSound.mute = false;
            }
        }
        if (SoundEnabled == false)
        {
            foreach (AudioSource ASSound in Sounds)
            {
                ASSound.mute = true;
            }
        }
        if (MusicEnabled == true)
        {
            foreach (AudioSource ASMusic in Music)
            {
                ASMusic.mute = false;

            }
        }
        if (MusicEnabled == false)
        {
            foreach (AudioSource ASMusic in Music)
            {
                ASMusic.mute = true;

            }
        }

        

    }


	/// <summary>
	/// Scene names are tested before GameVars.isOver, so "Tutorial" and "Result" always go back to
	/// "Menu". Pause is reached only in other scenes while isOver is false.
	/// </summary>
	void NavigationMenu ()
	{

	    if (Application.loadedLevelName == "Menu")
	    {
	        // Leaving a submenu hides its background, resets State to OnMenu, shows BackWindow and
	        // rewrites the first two level labels. Escape on the main menu itself quits.
	        if (State == MenuStates.OnLevels || State == MenuStates.OnOptions)
	        {
	            if (State == MenuStates.OnOptions)
	            {
                    GameObject.Find("OptionsBackground").SetActive(false);
	                State = MenuStates.OnMenu;
	            }
	            else if (State == MenuStates.OnLevels)
	            {
                    GameObject.Find("LevelsBackground").SetActive(false);
	                State = MenuStates.OnMenu;
	            }
	            BackWindow.SetActive(true);
	            LevelWindow.transform.FindChild("Level 1/Label").GetComponent<UILabel>().text = Words.LevelText + "1";
	            LevelWindow.transform.FindChild("Level 2/Label").GetComponent<UILabel>().text = Words.LevelText + "2";
            }
            else
	        {
	            Application.Quit();
	        }
	    }
	    else if (Application.loadedLevelName == "Tutorial")
	    {
	        Application.LoadLevel("Menu");
	    }
        else if (Application.loadedLevelName == "Result")
        {
            Application.LoadLevel("Menu");
        }
	    else if (GameVars.isOver == true)
	    {
	        Application.LoadLevel("Menu");
            // Time.timeScale is global and keeps its value across a scene load, so it is reset to
            // 1 here to keep the menu from inheriting a frozen time scale.
            Time.timeScale = 1;
	        Menu.MenuChk = false;
	    }
	    else
	      Pause();
	}
    /// <summary>
    /// Uses GameVars.MenuCheck as the current pause state: false pauses and true resumes.
    /// </summary>
    public void Pause()
    {
        

        if (GameVars.MenuCheck == true)
        {

            Time.timeScale = 1;
            GameObject BlackScreen = UICamera.mainCamera.transform.FindChild("BlackScreen").gameObject;
            BlackScreen.SetActive(false);
            GameVars.MenuCheck = false;
            GameVars.PauseCheck = false;
            // InfoPanel and SmallPanel get their return x from PlayerPrefs, while Panel uses the
            // field panelX. All three are written in the else branch before the panels move, so
            // resuming without a prior pause would send them to whatever was stored last.
            TweenPosition.Begin(InfoPanel, 0.37f, new Vector2(PlayerPrefs.GetFloat("InfoPanelXCoord"), InfoPanel.transform.localPosition.y));
            TweenPosition.Begin(Panel, 0.37f, new Vector2(panelX,Panel.transform.localPosition.y));
            TweenPosition.Begin(SmallPanel, 0.37f, new Vector2(PlayerPrefs.GetFloat("SmallPanelXCoord"), SmallPanel.transform.localPosition.y));
        }
        else if (GameVars.MenuCheck == false)
        {

           // Pausing fades in the black screen, stops game time, saves each panel's x position,
           // then slides InfoPanel to x -1000 and the other two panels to x 1322.2.
           GameObject BlackScreen = UICamera.mainCamera.transform.FindChild("BlackScreen").gameObject;
            BlackScreen.SetActive(true);
            BlackScreen.GetComponent<TweenColor>().ResetToBeginning();
            BlackScreen.GetComponent<TweenColor>().PlayForward();
            Time.timeScale = 0;
            GameVars.PauseCheck = true;
            GameVars.MenuCheck = true;
            PlayerPrefs.SetFloat("InfoPanelXCoord", InfoPanel.transform.localPosition.x);
            TweenPosition.Begin(InfoPanel, 0.37f, new Vector2(-1000, InfoPanel.transform.localPosition.y));
            // panelX is captured before the Panel tween starts, so it holds the resting position
            // and not a point mid-slide.
            panelX = Panel.transform.localPosition.x;
            PlayerPrefs.SetFloat("SmallPanelXCoord", SmallPanel.transform.localPosition.x);
   
            TweenPosition.Begin(Panel, 0.37f, new Vector2(1322.2f, Panel.transform.localPosition.y));
            TweenPosition.Begin(SmallPanel, 0.37f, new Vector2(1322.2f, SmallPanel.transform.localPosition.y));
        }
       // Fired on both branches, so every pause and every resume sends the same Move trigger to
       // the pause window's Animator.
       pauseWindow.GetComponent<Animator>().SetTrigger("Move");

    }
    

    /// <summary>
    /// isQuitting is cleared in Awake and set only here, so it reads true once the application has
    /// begun quitting.
    /// </summary>
    void OnApplicationQuit()
    {
        isQuitting = true;
    }
}
