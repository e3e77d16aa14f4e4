/*
 * Runs the upgrade info window for the tower in GameVars.CurrentTower, which must be set before
 * this object is created because Awake already uses it. Awake attaches two range circles to that
 * tower, and Start fills the current and upgrade sprites and the old-to-new stat lines. Update
 * resizes the tower sprites by type and grows the circles while the game is not paused, and
 * OnDestroy removes the circles. The upgrade part is shown while a Tower1 is below level 2 or
 * another tower is below level 4. Tower5 shows only a distance line under a health caption.
 */
using UnityEngine;

public class InfoWindow : MonoBehaviour
{
    public GameObject StatsWindow;
    public GameObject UpdateRadius;
    public GameObject TowerSpot;
    public GameObject UpdateCost;

    public UILabel AttackLabel;
    public UILabel DistanceLabel;
    public UILabel AmmoLabel;

    public UISprite UpdateTowerSprite;
    public UISprite CurrentTowerSprite;
    public Color crystalColor;
    public Sprite crystalImage;
    public UISprite CoinSprite;
    public UILabel CoinText;

    /// <summary>
    /// t drives the upgrade circle and tParam the current-range circle, each as a Lerp fraction
    /// rising from 0.
    /// </summary>
    float t;
    float tParam;
    GameObject NewRadius;
    GameObject Radius;

    /// <summary>
    /// NGUI colour tags placed around the current value and the upgrade value.
    /// </summary>
    string oldColor = "[FFFF00]";
    string newColor = "[30ff30]";

    /// <summary>
    /// Read once in Start; Update also uses it to keep the upgrade circle still at level 4 and
    /// above.
    /// </summary>
    int lvl;

    void Awake()
    {
        // Both circles start at 10 by 10 as children of the tower, so they follow it; only the
        // current-range circle is visible at first.
        NewRadius = NGUITools.AddChild(GameVars.CurrentTower, UpdateRadius);
        NewRadius.GetComponent<UISprite>().width = 10;
        NewRadius.GetComponent<UISprite>().height = 10;
        NewRadius.SetActive(false);

        Radius = NGUITools.AddChild(GameVars.CurrentTower, GameVars.CurrentTower.GetComponent<TurretMenu>().Radius);
        Radius.GetComponent<UISprite>().width = 10;
        Radius.GetComponent<UISprite>().height = 10;
        Radius.SetActive(true);
    }

    void Start()
    {
        t = tParam = 0.0f;

        lvl = GameVars.CurrentTower.GetComponent<TurretHP>().TurretLevel;
        //Установка спрайтов обновления и текущей башни
        if (lvl < 2 && GameVars.CurrentTower.name == "Tower1(Clone)")
        {
            if (lvl == 4 && PlayerPrefs.GetInt(GameVars.CurrentTower.name + "buyCheck") == 0)
            {
                CoinSprite.spriteName = crystalImage.name;
                CoinText.color = crystalColor;
            }
            else
            {
                UpdateTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<TurretHP>().TurretImages[lvl].name;
                CurrentTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<UISprite>().spriteName;

                UpdateTowerSprite.MakePixelPerfect();
                CurrentTowerSprite.MakePixelPerfect();

                // Each line pairs a TurretAI value with its upgrade counterpart.
                GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().Damage, GameVars.CurrentTower.GetComponent<TurretAI>().updDamage, AttackLabel, Words.UpdateAttackText, oldColor, newColor);
                GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance, DistanceLabel, Words.UpdateDistanceText, oldColor, newColor);
                GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().ammo, GameVars.CurrentTower.GetComponent<TurretAI>().updAmmo, AmmoLabel, Words.UpdateAmmoText, oldColor, newColor);
            }
        }
        else if (lvl < 4 && GameVars.CurrentTower.name != "Tower1(Clone)")
        {
            if (lvl == 4 && PlayerPrefs.GetInt(GameVars.CurrentTower.name + "buyCheck") == 0)
            {
                CoinSprite.spriteName = crystalImage.name;
                CoinText.color = crystalColor;
            }
            else
            {
                UpdateTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<TurretHP>().TurretImages[lvl].name;
                CurrentTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<UISprite>().spriteName;

                UpdateTowerSprite.MakePixelPerfect();
                CurrentTowerSprite.MakePixelPerfect();

                GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().Damage, GameVars.CurrentTower.GetComponent<TurretAI>().updDamage, AttackLabel, Words.UpdateAttackText, oldColor, newColor);
                GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance, DistanceLabel, Words.UpdateDistanceText, oldColor, newColor);
                GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().ammo, GameVars.CurrentTower.GetComponent<TurretAI>().updAmmo, AmmoLabel, Words.UpdateAmmoText, oldColor, newColor);
            }
        }
        else
        {
            // Past the level limit no upgrade is offered; only the current sprite is shown.
            UpdateCost.SetActive(false);
            TowerSpot.SetActive(false);
            CurrentTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<UISprite>().spriteName;
        }

        // Runs after the branches above and overrides them: attack and ammo are cleared and the
        // distance values get the health caption.
        if (GameVars.CurrentTower.name == "Tower5(Clone)")
        {
            print(GameVars.CurrentTower.name);
            AttackLabel.text = string.Empty;
            AmmoLabel.text = string.Empty;
            GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance, DistanceLabel, Words.health + " ", oldColor, newColor);
        }
    }

    void Update()
    {
        // Sizes are set every frame by tower type for both the upgrade and current sprites: Tower5
        // 100 by 50, Tower3 60 by 70, others 80 by 70. The current sprite is found by name under
        // info(Clone)/BackDestroy/TowerSpot.
        if(GameVars.CurrentTower.name == "Tower5(Clone)")
        {
            TowerSpot.transform.FindChild("UpdateTower").GetComponent<UISprite>().width = 100;
            TowerSpot.transform.FindChild("UpdateTower").GetComponent<UISprite>().height = 50;
            GameObject.Find("info(Clone)").transform.FindChild("BackDestroy").transform.FindChild("TowerSpot").transform.FindChild("CurrentTower").GetComponent<UISprite>().width = 100;
            GameObject.Find("info(Clone)").transform.FindChild("BackDestroy").transform.FindChild("TowerSpot").transform.FindChild("CurrentTower").GetComponent<UISprite>().height = 50;
        }
        else
        if (GameVars.CurrentTower.name == "Tower3(Clone)")
        {
            TowerSpot.transform.FindChild("UpdateTower").GetComponent<UISprite>().width = 60;
            TowerSpot.transform.FindChild("UpdateTower").GetComponent<UISprite>().height = 70;
            GameObject.Find("info(Clone)").transform.FindChild("BackDestroy").transform.FindChild("TowerSpot").transform.FindChild("CurrentTower").GetComponent<UISprite>().width = 60;
            GameObject.Find("info(Clone)").transform.FindChild("BackDestroy").transform.FindChild("TowerSpot").transform.FindChild("CurrentTower").GetComponent<UISprite>().height = 70;
        }
        else
        {
            TowerSpot.transform.FindChild("UpdateTower").GetComponent<UISprite>().width = 80;
            TowerSpot.transform.FindChild("UpdateTower").GetComponent<UISprite>().height = 70;
            GameObject.Find("info(Clone)").transform.FindChild("BackDestroy").transform.FindChild("TowerSpot").transform.FindChild("CurrentTower").GetComponent<UISprite>().width = 80;
            GameObject.Find("info(Clone)").transform.FindChild("BackDestroy").transform.FindChild("TowerSpot").transform.FindChild("CurrentTower").GetComponent<UISprite>().height = 70;
        }

        if (GameVars.PauseCheck == false)
        {//Увеличивающийся круг радиуса
            if(tParam < 1)
            {
                // tParam rises by two per scaled second, so at timeScaling 1 the circle is full
                // size in half a second; with maxDistance 150 it grows from 10 to 300 across, and
                // is 155 at tParam 0.5.
                tParam += Time.deltaTime * 2 * Navigation.timeScaling;
                Radius.GetComponent<UISprite>().width = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance * 2, tParam);
                Radius.GetComponent<UISprite>().height = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance * 2, tParam);
            }

            //Если открыто окно информации о башне - включить круг обновленного радиуса
            if (StatsWindow.activeInHierarchy)
                NewRadius.SetActive(true);//Включение отображения обновленного радиуса
            else if (!StatsWindow.activeInHierarchy)//Если нет, то отключить его
            {
                NewRadius.SetActive(false);//Выключение отображения обновленного радиуса
                // Resetting t makes the upgrade circle grow again from 10 each time the stats
                // window is reopened.
                t = 0;
            }

            //Растягивающийся круг увеличения радиуса
            if (StatsWindow.activeInHierarchy && lvl < 4 && NewRadius.activeInHierarchy)
            {
                // Mathf.Lerp clamps its fraction to 1, so t keeps rising while the window is open
                // but the circle stops at updDistance times two.
                t += Time.deltaTime * 2 * Navigation.timeScaling;
                NewRadius.GetComponent<UISprite>().width = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance * 2, t);
                NewRadius.GetComponent<UISprite>().height = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance * 2, t);
            }
        }

    }

    //Получение измененной статистики башни в тру информации
    void GetStats(float oldstat, float newstat, UILabel text, string Stat, string oCol, string nCol)
    {

        if (newstat <= oldstat)//Если значения не увеличиваются - устновить зеленый цвет на одинаковыми значениями(не важно)
        {
            // A value that does not rise prints in the old colour on both sides: 5 and 5 both use
            // oCol.
            nCol = oCol;
        }
        if (GameVars.CurrentTower.name != "Tower5(Clone)")
        {
            text.text = Stat + oCol + oldstat + "[-] -> " + nCol + newstat + "[-]";
        }
        else if (GameVars.CurrentTower.name == "Tower5(Clone)" && text == DistanceLabel)
        {
            text.text = Stat + oCol + oldstat + "[-] -> " + nCol + newstat + "[-]";
        }
    }

    void OnDestroy()
    {
        // The circles are children of the tower, not of this window, so they are destroyed here
        // when the window goes.
        Destroy(NewRadius);
        Destroy(Radius);
    }
}
