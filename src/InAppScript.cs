/*
 * Keeps the gem and bonus counts in statics: Start initialises the shop and loads them, Update
 * writes them to every assigned label each frame, and SaveSettings stores them in PlayerPrefs. At
 * load the gem count is taken from Unibiller's "gem" balance, while bombs, freezes and auras come
 * from PlayerPrefs.
 */
using UnityEngine;

public class InAppScript : MonoBehaviour
{
    public UILabel[] CrystalLabel;
    public UILabel[] BombLabel;
    public UILabel[] FreezesLabel;
    public UILabel[] AurasLabel;

    public static int CrystallsCount = 0;
    public static int BombsCount = 0;
    public static int FreezesCount = 0;
    public static int AurasCount = 0;
    public static int FirstLaunch;

    public static int bombCost = 24;
    public static int iceCost = 49;
    public static int auraCost = 99;

    InAppShop shop;

    /// <summary>
    /// Wipes every PlayerPrefs key and debits the whole gem balance, so the next GetSettings finds
    /// FirstLaunch at 0 and treats the run as a first launch.
    /// </summary>
    void CleanStats()
    {
        PlayerPrefs.DeleteAll();
        Unibiller.DebitBalance("gem", Unibiller.GetCurrencyBalance("gem"));
    }

    void Start()
    {
        shop = new InAppShop();
        shop.Init();
        GetSettings();
    }

    void Update()
    {
        ShowCount();
    }

    void GetSettings()
    {
        FirstLaunch = PlayerPrefs.GetInt("FirstLaunch");
        print("FirstLaunch: "+FirstLaunch);
        
        // An absent key reads as 0, so a new install gets 100 gems and 5 of each bonus. The flag
        // is set to 2 and saved at once, so the gift is given only once.
        if(FirstLaunch == 0)//Если первый запуск игры...
        {
            print("This is first time. Add default amount of bonuses.");
            FirstLaunch = 2;
            Unibiller.CreditBalance("gem", 100);
            CrystallsCount = (int)Unibiller.GetCurrencyBalance("gem");
            print("gems first time: "+Unibiller.GetCurrencyBalance("gem"));
            AurasCount = FreezesCount = BombsCount = 5;
            SaveSettings();
        }
        else//Если нет, то грузим основные настройки
        {
            print("Load settings.");
            CrystallsCount = (int)Unibiller.GetCurrencyBalance("gem");
            print("gems: "+CrystallsCount);
            BombsCount = PlayerPrefs.GetInt("Bomb");
            FreezesCount = PlayerPrefs.GetInt("Freeze");
            AurasCount = PlayerPrefs.GetInt("Aura");
        }
    }

    //Отображение текущего количества бонусов
    void ShowCount()
    {
        foreach (var crystal in CrystalLabel)
        {
            crystal.text = CrystallsCount.ToString();
        }
        foreach (var bomb in BombLabel)
        {
            bomb.text = BombsCount.ToString();
        }
        foreach (var freeze in FreezesLabel)
        {
            freeze.text = FreezesCount.ToString();
        }
        foreach (var aura in AurasLabel)
        {
            aura.text = AurasCount.ToString();
        }
    }

    //Сохранение прогресса игры
    public static void SaveSettings()
    {
        PlayerPrefs.SetInt("FirstLaunch", FirstLaunch);
        PlayerPrefs.SetInt("Crystall", CrystallsCount);
        PlayerPrefs.SetInt("Bomb", BombsCount);
        PlayerPrefs.SetInt("Freeze", FreezesCount);
        PlayerPrefs.SetInt("Aura", AurasCount);
        PlayerPrefs.Save();
    }
    
}
