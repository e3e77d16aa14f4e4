/*
 * Builds the menu scene and holds Make, the builders that both scenes use. MenuScene.Build creates
 * the UI Root, three screens under it (main, levels and options) and the hidden shop. It wires
 * each button's Menu fields to the window it opens or returns to. It ends with a _GM object whose
 * Navigation gets the level buttons, the sound and music controls, and the tap and music sources.
 * Make creates objects parented and placed in local pixels, adds NGUI sprites, labels and
 * colliders, and gives each button a Menu named after it.
 */
using UnityEngine;

/// <summary>
/// The "Menu" scene: main menu, level list, options and the bonus shop. UI Root carries Words, so
/// its Awake runs before Navigation's, which reads the translated level text.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        GameObject root = Make.Root();
        Words words = root.GetComponent<Words>();
        InAppScript gems = root.GetComponent<InAppScript>();
        // The music source sits on the camera, child 0 of the root, looping and starting on its
        // own.
        AudioSource music = Make.Audio(root.transform.GetChild(0).gameObject, "menu_music");
        music.loop = music.playOnAwake = true;

        GameObject main = Make.Obj("MainMenu", root);
        GameObject levels = Make.Obj("LevelsBackground", root);
        GameObject options = Make.Obj("OptionsBackground", root);
        GameObject shop = Make.Shop(root, words);
        levels.SetActive(false);
        options.SetActive(false);

        Menu play = Make.Button("Play", main, 0, 100);
        play.LevelsWindow = levels;
        play.BackWindow = main;
        Menu opts = Make.Button("Options", main, 0, 0);
        opts.OptionsWindow = options;
        opts.BackWindow = main;
        Menu shopButton = Make.Button("Shop", main, 0, -100);
        shopButton.ShopWindow = shop;

        words.SelectLevel = Make.Label("SelectLevelLabel", levels, 0, 250);
        var levelButtons = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // Seven buttons in rows of four: i 0 to 3 at y 100 and x -300, -100, 100, 300, then i
            // 4 to 6 at y -50 from x -300.
            Menu level = Make.Button("Level " + (i + 1), levels, -300 + 200 * (i % 4), 100 - 150 * (i / 4));
            level.tag = "levelbutton";
            // Every level starts locked: collider off, locked sprite, grey, label hidden. With the
            // collider off, a click command refuses the button as not pressable.
            level.collider.enabled = false;
            level.GetComponent<UISprite>().spriteName = "podlozhka_locked";
            level.GetComponent<UISprite>().color = Color.grey;
            level.LevelLabel = Make.Label("Label", level.gameObject, 0, 0).gameObject;
            level.LevelLabel.SetActive(false);
            levelButtons[i] = level.gameObject;
        }
        Menu levelsBack = Make.Button("Back", levels, 0, -300);
        levelsBack.BackWindow = main;

        words.Options = Make.Label("OptionsLabel", options, 0, 250);
        Menu sound = Make.Button("Sound", options, -100, 0);
        sound.MusicSoundButtons = Make.Sprites("sound_on", "sound_off");
        Menu musicButton = Make.Button("Music", options, 100, 0);
        musicButton.MusicSoundButtons = Make.Sprites("music_on", "music_off");
        Menu optionsBack = Make.Button("Back", options, 0, -300);
        optionsBack.BackWindow = main;

        gems.CrystalLabel = new[] { Make.Label("GemCount", shop, 0, 250) };
        gems.BombLabel = new[] { Make.Label("BombCount", shop, -200, -100) };
        gems.FreezesLabel = new[] { Make.Label("IceCount", shop, 0, -100) };
        gems.AurasLabel = new[] { Make.Label("AuraCount", shop, 200, -100) };

        // The menu's buttons play a tap from their own source; the Sound setting mutes these.
        Menu[] tapButtons = { play, opts, shopButton, levelsBack, optionsBack, sound, musicButton };
        var taps = new AudioSource[tapButtons.Length];
        for (int i = 0; i < taps.Length; i++)
        {
            taps[i] = Make.Audio(tapButtons[i].gameObject, "tap");
            // Each button's Taps holds the clip of its own source, and those same sources go to
            // Navigation.Sounds.
            tapButtons[i].Taps = new[] { taps[i].clip };
        }

        GameObject gm = Make.Obj("_GM", null);
        Navigation nav = gm.AddComponent<Navigation>();
        nav.LevelWindow = levels;
        nav.BackWindow = main;
        nav.Levels = levelButtons;
        nav.SoundButton = sound.gameObject;
        nav.MusicButton = musicButton.gameObject;
        nav.SoundSprites = sound.MusicSoundButtons;
        nav.MusicSprites = musicButton.MusicSoundButtons;
        nav.Sounds = taps;
        nav.Music = new[] { music };
    }
}

/// <summary>Small builders shared by the two scenes. Positions are local, in screen pixels.</summary>
internal static class Make
{
    /// <summary>"UI Root" at NGUI's scale, with Words, InAppScript and the UI camera at local 0.</summary>
    public static GameObject Root()
    {
        GameObject root = Obj("UI Root", null);
        // 768 local units make 2 world units. With ScreenPoint's half-height scale, one local unit
        // is one pixel on a 768-high screen, e.g. local 384 → world 1 → 384 pixels above centre.
        root.transform.localScale = Vector3.one * (2f / 768);
        root.AddComponent<Words>().MULTI = true;
        root.AddComponent<InAppScript>();
        // The camera is created first so that it is child 0, which both scenes rely on.
        GameObject cam = Obj("Camera", root);
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        return root;
    }

    public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // The position is set after parenting, so x and y are local to the parent; a null parent
        // leaves the object at the scene root.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        // Local scale is set to one so the object takes its parent's scale unchanged and its
        // positions stay in the root's pixel units.
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static UISprite Sprite(GameObject go, string sprite, int width, int height)
    {
        UISprite s = go.AddComponent<UISprite>();
        s.spriteName = sprite;
        s.width = width;
        s.height = height;
        return s;
    }

    public static BoxCollider Box(GameObject go, float width, float height)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        // The collider has zero depth.
        box.size = new Vector3(width, height, 0);
        return box;
    }

    public static UILabel Label(string name, GameObject parent, float x, float y)
    {
        return Obj(name, parent, x, y).AddComponent<UILabel>();
    }

    /// <summary>A button: sprite, collider and the Menu script that acts by the object's name.</summary>
    public static Menu Button(string name, GameObject parent, float x, float y)
    {
        GameObject go = Obj(name, parent, x, y);
        // The sprite is named after the button, e.g. "Restart", at 100 x 50, the same size as the
        // collider.
        Sprite(go, name, 100, 50);
        Box(go, 100, 50);
        return go.AddComponent<Menu>();
    }

    public static AudioSource Audio(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        // A null clip name leaves the source without a clip.
        source.clip = clip == null ? null : new AudioClip(clip);
        return source;
    }

    public static Sprite[] Sprites(params string[] names)
    {
        var sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++) sprites[i] = new Sprite(names[i]);
        return sprites;
    }

    /// <summary>The hidden bonus shop window with its "Texture" and the three purchase buttons.</summary>
    public static GameObject Shop(GameObject parent, Words words)
    {
        GameObject shop = Obj("BonusShop", parent);
        GameObject texture = Obj("Texture", shop);
        Sprite(texture, "shop_back", 1024, 768);
        texture.AddComponent<TweenColor>();
        words.BonusShopLabel = Label("BonusShopLabel", shop, 0, 300);
        words.BonusShopDescLabel = Label("BonusShopDescLabel", shop, 0, 200);
        words.BombDesclabel = Label("BombDescLabel", shop, -200, 50);
        words.IceDescLabel = Label("IceDescLabel", shop, 0, 50);
        words.AuraDescLabel = Label("AuraDescLabel", shop, 200, 50);
        words.PurchaseTextLabel = Label("PurchaseTextLabel", shop, 0, -250);
        // The three purchase buttons share the bonusbutton tag, and the window is hidden before it
        // is returned.
        Button("BombButton", shop, -200, -50).tag = "bonusbutton";
        Button("IceButton", shop, 0, -50).tag = "bonusbutton";
        Button("DamageButton", shop, 200, -50).tag = "bonusbutton";
        shop.SetActive(false);
        return shop;
    }
}
