/*
 * Holds the game's interface strings as static fields and writes them onto scene labels in the
 * chosen language. Awake picks a language and stores it in the static language field. The language
 * is the device language when MULTI is set, otherwise the inspector's localization value. Awake
 * then calls SetLocal, which overwrites the static strings when that language has one of the nine
 * translation branches. Start copies those strings into the UILabel references wired in the
 * inspector, using the menu set or the level set depending on the scene name. Because Awake runs
 * before Start on the same object, the labels receive strings that SetLocal has already processed.
 */
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// A MonoBehaviour so that Unity calls Awake and Start when the scene loads. The label fields
/// belong to each instance, while the strings and the chosen language are static, so every instance
/// shares them and they carry over into later scenes within the same run.
/// </summary>
public class Words : MonoBehaviour{
	
	/// <summary>
	/// When true, Awake ignores localization and follows Application.systemLanguage, so the device
	/// setting decides which text is shown.
	/// </summary>
	public bool MULTI;
	
	/// <summary>
	/// Language used when MULTI is false; it is set in the inspector and defaults to English.
	/// English has no branch in SetLocal, so choosing it leaves the strings as they are, which is
	/// the built-in initial text unless an earlier call replaced it.
	/// </summary>
	public SystemLanguage localization = SystemLanguage.English;
   /// <summary>
   /// Language chosen by the most recent Awake. Every Awake rewrites it, so with several Words
   /// objects in a scene the one that wakes last decides, and Unity does not fix the Awake order
   /// between objects of the same script.
   /// </summary>
   public static SystemLanguage language;
	
	//LABELS
    public UILabel SelectLevel;
    /// <summary>
    /// Menu-scene labels, filled in Start only when the loaded scene is named exactly Menu.
    /// </summary>
    public UILabel Options;

    /// <summary>
    /// Tutorial labels for the three-step guide. Start fills these only outside the Menu scene, so
    /// they may stay empty in the menu, but every other scene must assign each one or Start throws
    /// when it reaches it.
    /// </summary>
    public UILabel Tutorial;
    public UILabel TutorialStep1;
    public UILabel TutorialStep2;
    public UILabel TutorialStep3;
    public UILabel TutorialPage1;
    public UILabel TutorialPage1_2;
    public UILabel TutorialPage2_1;
    public UILabel TutorialPage2_2;
    public UILabel TutorialPage2_3;
    public UILabel TutorialPage2_4;
    public UILabel TutorialPage3_1;
    public UILabel TutorialPage3_2;
    public UILabel TutorialPage3_3;

    public UILabel NextWave;
    public UILabel BaseLife;
    public UILabel Money;
    public UILabel TowerSpot;
    public UILabel TimeControl;

    /// <summary>
    /// In-level status labels, written in the non-menu branch of Start. On the hard level, Level is
    /// written twice, as explained there.
    /// </summary>
    public UILabel EnemiesCount;
    public UILabel Lose;
    public UILabel Win;
    public UILabel Pause;
    public UILabel TimeSpeed;
    public UILabel LevelNextWave;
    public UILabel Wave;
    public UILabel LastWave;

    /// <summary>
    /// Assigned only in the scene named HardLevel, so other scenes can leave it unset.
    /// </summary>
    public UILabel Infinite;

    public UILabel Attack;
    public UILabel Distance;
    public UILabel Ammo;

    public UILabel Level;

    /// <summary>
    /// Bonus-shop labels. Both branches of Start write these, but ResetTextLabel is written only
    /// outside the menu.
    /// </summary>
    public UILabel BonusShopLabel;
    public UILabel BonusShopDescLabel;
    public UILabel BombDesclabel;
    public UILabel IceDescLabel;
    public UILabel AuraDescLabel;
    public UILabel PurchaseTextLabel;
    public UILabel ResetTextLabel;

	//TEXT
    public static string MenuSelectLevelText = "LEVELS";
    /// <summary>
    /// English defaults come from these initializers, and SetLocal replaces them in place. Because
    /// they are public static, any class can read the current translation without holding a
    /// reference to this component.
    /// </summary>
    public static string MenuOptionsText = "OPTIONS";

    /// <summary>
    /// No SetLocal branch assigns these five tutorial captions or health, so they keep this English
    /// text in every language.
    /// </summary>
    public static string TutorialNextWaveText = "Next Wave";
    public static string TutorialBaseLifeText = "Base Life";
    public static string TutorialMoneyText = "Money";
    public static string TutorialTowerSpotPlaceText = "Tower Spot";
    public static string TutorialTimeControlText = "Time Control";

    public static string TutorialText = "TUTORIAL";

    public static string TutorialStep1Text = "Step 1";
    public static string TutorialStep2Text = "Step 2";
    public static string TutorialStep3Text = "Step 3";

    public static string TutorialPage1Text1 = "Drag tower from bottom panel on tower spot";
    public static string TutorialPage1Text2 = "Price for placing tower";

    public static string TutorialPage2Text1 = "Click on tower to open upgrade window";
    public static string TutorialPage2Text2 = "Upgrade button";
    public static string TutorialPage2Text3 = "Sell button";
    public static string TutorialPage2Text4 = "Cost for update";

    public static string TutorialPage3Text1 = "Don't let enemies get closer to your home!";
    public static string TutorialPage3Text2 = "Use these buttons to control time speed";
    public static string TutorialPage3Text3 = "Press this button when all enemies are gone";


    /// <summary>
    /// Several of these end in a colon and a space, which leaves room for a value on the same line.
    /// The translated LevelNextWaveText and LevelWaveText end in a line break and a space instead.
    /// </summary>
    public static string LevelEnemiesCountText = "Enemies left: ";
    public static string LevelLoseText = "You lose!";
    public static string LevelWinText = "Level Complete!";
    public static string LevelPauseText = "Pause";
    public static string LevelTimeSpeedText = "Speed: ";
    public static string LevelNextWaveText = "Next Wave: ";
    public static string LevelWaveText = "";
    public static string LevelLastWaveText = "Last Wave!";
    public static string HardLevelWaveText = "Infinite waves";

    /// <summary>
    /// SetLocal translates this and the Update prefixes below, but Start writes none of them to a
    /// label. They are reached only through the static fields.
    /// </summary>
    public static string FirstWaveText = "Press button";

    /// <summary>
    /// Prefixes for tower stat lines. For example, UpdateAttackText followed by a value of 15 reads
    /// "Attack: 15".
    /// </summary>
    public static string UpdateAttackText = "Attack: ";
    public static string UpdateDistanceText = "Distance: ";
    public static string UpdateAmmoText = "Ammo: ";

    /// <summary>
    /// Prefix for the level title. Start appends the number taken from the scene name.
    /// </summary>
    public static string LevelText = "Level ";
    public static string HardLevelText = "Hard Level";
	
    public static string health = "Health";

    public static string BonusShop = "Shop of bonuses: ";
    public static string BonusShopDesc = "Tap on the improving button and add to your inventory";
    public static string BombDesc = "It harms in small radius";
    public static string IceDesc = "It freezes all enemies on the map";
    public static string AuraDesc = "It gives losses of bonuses and attack speed of your cannons";
    public static string PurchaseText = "Get crystals";
    public static string ResetText = "Cancel overcharge";

    /// <summary>
    /// Chooses the language and localizes the statics. Unity calls Awake on all objects loaded with
    /// a scene before any of their Start methods, so other components that read these strings in
    /// their own Start already see the translated values.
    /// </summary>
    void Awake()
    {
        // The device language is used only when MULTI is set. Otherwise the fixed inspector value
        // is used, which lets a build stay in one language regardless of the device.
        if (MULTI)
        {
            language = Application.systemLanguage;
        }
        else {
            language = localization;
        }
       // Passes the chosen language on. SetLocal's parameter has the same name as the static
       // field, so inside that method language refers to the argument, not the field.
       SetLocal(language);
    }

    /// <summary>
    /// Copies the current static strings into this scene's labels. The branch depends only on the
    /// scene name, so any scene not named exactly Menu takes the level branch and needs all of the
    /// tutorial, level and shop labels assigned.
    /// </summary>
    void Start()
    {
        // Exact, case-sensitive comparison against the name of the active scene.
        if (Application.loadedLevelName == "Menu")
        {
            SelectLevel.text = MenuSelectLevelText;
            Options.text = MenuOptionsText;
            BonusShopLabel.text = BonusShop;
            BonusShopDescLabel.text = BonusShopDesc;
            BombDesclabel.text = BombDesc;
            IceDescLabel.text = IceDesc;
            AuraDescLabel.text = AuraDesc;
            PurchaseTextLabel.text = PurchaseText;
        }
        else
        {
            // Each label below is dereferenced without a null check. If one is unassigned, the
            // call throws and the rest of the assignments in Start do not run.
            Tutorial.text = TutorialText;
            TutorialStep1.text = TutorialStep1Text;
            TutorialStep2.text = TutorialStep2Text;
            TutorialStep3.text = TutorialStep3Text;
            TutorialPage1.text = TutorialPage1Text1;
            TutorialPage1_2.text = TutorialPage1Text2;
            TutorialPage2_1.text = TutorialPage2Text1;
            TutorialPage2_2.text = TutorialPage2Text2;
            TutorialPage2_3.text = TutorialPage2Text3;
            TutorialPage2_4.text = TutorialPage2Text4;
            TutorialPage3_1.text = TutorialPage3Text1;
            TutorialPage3_2.text = TutorialPage3Text2;
            TutorialPage3_3.text = TutorialPage3Text3;
            
            // Start writes only the caption into each of these labels and adds no value such as an
            // enemy count.
            EnemiesCount.text = LevelEnemiesCountText;
            Lose.text = LevelLoseText;
            Win.text = LevelWinText;
            Pause.text = LevelPauseText;
            TimeSpeed.text = LevelTimeSpeedText;
            LevelNextWave.text = LevelNextWaveText;
            Wave.text = LevelWaveText;
            LastWave.text = LevelLastWaveText;
            // Uses the first run of digits in the scene name as the level number. A scene named
            // Level12 gives "Level 12" in English, and Level3_5 gives "Level 3", because only the
            // first match is used.
            Level.text = LevelText + Regex.Match(Application.loadedLevelName, @"\d+").Value;
            
            // The shop texts are written in both branches; only this branch also sets
            // ResetTextLabel.
            BonusShopLabel.text = BonusShop;
            BonusShopDescLabel.text = BonusShopDesc;
            BombDesclabel.text = BombDesc;
            IceDescLabel.text = IceDesc;
            AuraDescLabel.text = AuraDesc;
            PurchaseTextLabel.text = PurchaseText;
            ResetTextLabel.text = ResetText;


            // Runs after the general assignments. On this scene Level.text first receives the
            // digit-based title and is then replaced with HardLevelText. Infinite is written only
            // here.
            if (Application.loadedLevelName == "HardLevel")
            {
                Infinite.text = HardLevelWaveText;
                Level.text = HardLevelText;
            }
        }
    }


    /// <summary>
    /// Overwrites the static strings with one translation chosen by an if/else chain on the
    /// language argument. Each of the nine branches assigns the same set of fields, so switching
    /// between those languages replaces everything a branch touches. Any other language, English
    /// included, matches no branch and changes nothing, so the strings keep their English
    /// initializers on first use, or the last translation if SetLocal already ran in this session.
    /// Labels already filled by Start are not updated by this call.
    /// </summary>
    public static void SetLocal(SystemLanguage language) {
		
//Russian
      if(language == SystemLanguage.Russian){
    	// Russian branch. It and each branch after it assign the menu, tutorial, level, upgrade
    	// and bonus-shop strings in the same order as the field declarations.
    	MenuSelectLevelText = "УРОВНИ";
        MenuOptionsText = "НАСТРОЙКИ";

        TutorialText = "ОБУЧЕНИЕ";

        TutorialStep1Text = "Шаг 1";
        TutorialStep2Text = "Шаг 2";
        TutorialStep3Text = "Шаг 3";

        TutorialPage1Text1 = "Перенесите башню с нижней панели на точку для установки";
        TutorialPage1Text2 = "Цена за установку башни";

        TutorialPage2Text1 = "Нажмите на башню, чтобы открыть окно информации";
        TutorialPage2Text2 = "Кнопка улучшения";
        TutorialPage2Text3 = "Кнопка уничтожения";
        TutorialPage2Text4 = "Стоимость улучшения";

        TutorialPage3Text1 = "Не дайте врагам добраться до вашей базы!";
        TutorialPage3Text2 = "Используйте эти кнопки, чтобы изменять скорость времени";
        TutorialPage3Text3 = "Нажмите эту кнопку, когда все враги будут мертвы";
        
		LevelEnemiesCountText = "Ост. врагов: ";
        LevelLoseText = "Вы проиграли!";
        LevelWinText = "Уровень пройден!";
        LevelPauseText = "Пауза";
        LevelTimeSpeedText = "Скорость: ";
        // Ends in a line break and a space, as in every later translation. The wave captions
        // therefore span two lines, whereas the English defaults stay on one.
        LevelNextWaveText = "До след. волны:\n ";
        LevelWaveText = "Волна:\n ";
        LevelLastWaveText = "Последняя волна!";
        HardLevelWaveText = "Бесконечные волны";

        FirstWaveText = "Нажмите кнопку";

        UpdateAttackText = "Сила атаки: ";
        UpdateDistanceText = "Расстояние: ";
        UpdateAmmoText = "Патроны: ";

        LevelText = "Уровень ";
        HardLevelText = "Бесконечный уровень";

        BonusShop = "Магазин бонусов: ";
        BonusShopDesc = "Кликните на кнопку улучшения, чтобы добавить его в свой инвентарь";
        BombDesc = "Наносит урон в небольшом радиусе";
        IceDesc = "Замораживает всех врагов на карте";
        AuraDesc = "Дает бонусный урон и скорость атаки вашим пушкам";
        PurchaseText = "Приобрести кристаллы";
        ResetText = "Сбросить перезарядку";
      }
//Chinese
      else if(language == SystemLanguage.Chinese){
    	// Chinese branch, with the same fields as the Russian one. Several strings use full-width
    	// colons and exclamation marks.
    	MenuSelectLevelText = "级别";
		MenuOptionsText = "选项";

		TutorialText = "教程";

		TutorialStep1Text = "步 1";
		TutorialStep2Text = "步 2";
		TutorialStep3Text = "步 3";

		TutorialPage1Text1 = "把大厦拖动到塔场";
		TutorialPage1Text2 = "放置大厦价格";

		TutorialPage2Text1 = "为了打开升级窗口，你要点击大厦";
		TutorialPage2Text2 = "升级按钮";
		TutorialPage2Text3 = "卖出按钮";
		TutorialPage2Text4 = "费用更新";

		TutorialPage3Text1 = "不可以让敌人接近你的家！";
		TutorialPage3Text2 = "使用这些按钮来控制车速、时间";
		TutorialPage3Text3 = "没有敌人了时，按下这个按钮";

		LevelEnemiesCountText = "留下的敌人： ";
		LevelLoseText = "你输了！";
		LevelWinText = "等级完成！";
		LevelPauseText = "暂停";
		LevelTimeSpeedText = "速度： ";
		LevelNextWaveText = "下一波：\n ";
		LevelWaveText = "波:\n ";
		LevelLastWaveText = "最后一波！";
		HardLevelWaveText = "无限的波";

		FirstWaveText = "按下按钮";

		UpdateAttackText = "攻击 : ";
		UpdateDistanceText = "距离: ";
		UpdateAmmoText = "弹药 : ";
		LevelText = "级别 ";
		HardLevelText = "无尽的水平";
      
		BonusShop = "奖金商店: ";
          BonusShopDesc = "点击升按钮为加在器具";
          BombDesc = "加以损失在不大的地区";
          IceDesc = "冰镇都敌军在关卡";
          AuraDesc = "给你损失奖金和冲锋速度";
          PurchaseText = "买水晶";
          ResetText = "复位气压"; 
      }
      //Korean
      else if(language == SystemLanguage.Korean){
    	MenuSelectLevelText = "레벨들";
        MenuOptionsText = "옵션 ";
       

        TutorialText = "튜토리얼 ";

        TutorialStep1Text = "단계 1";
        TutorialStep2Text = "단계 2";
        TutorialStep3Text = "단계 3";

        TutorialPage1Text1 = "하단 패널에서 타워 자리에 타워를 드래그해 주십시오";
        TutorialPage1Text2 = "타워를 내놓는 가격";

        TutorialPage2Text1 = "업그레이드 창을 열기 위해 타워를 클릭해 주십시오";
        TutorialPage2Text2 = "업그레이드 버튼";
        TutorialPage2Text3 = "판매 버튼 ";
        TutorialPage2Text4 = "업그레이드 비용 ";

        TutorialPage3Text1 = "적들이 당신의 집에 가까워지지 얺도록 노력하십시오!";
        TutorialPage3Text2 = "시간의 속도를 제어하기 위해 그 버튼을 사용하십시오";
        TutorialPage3Text3 = "모든 적을 사라지면 버튼을 누르십시오";
        
		LevelEnemiesCountText = "적들은 사라졌어요 :  ";
        LevelLoseText = "당신은 지었습니다! ";
        LevelWinText = "레벨을 완료했습니다!";
        LevelPauseText = "일시 정지 ";
        LevelTimeSpeedText = "속도 :  ";
        LevelNextWaveText = "다음 웨이브 : \n ";
        LevelWaveText = "웨이브 :\n ";
        LevelLastWaveText = "마지막 웨이브! ";
        HardLevelWaveText = "무한 웨이브 ";

        FirstWaveText = "버튼을 눌러 주십시오";

        UpdateAttackText = "공격 : ";
        UpdateDistanceText = "거리: ";
        UpdateAmmoText = "탄약 : ";

         LevelText = "레벨  ";
        HardLevelText = "끝없는 수준";
        BonusShop = "보너스 숍: ";
        BonusShopDesc = "인벤토리에 추가하도록 개선 버튼을 누르세요";
        BombDesc = "작은 지역 내에 피해를 줍니다";
        IceDesc = "지도에 있는 적 모두를 동결합니다";
        AuraDesc = "보너스 피해와 대포의 공격 속도를 줍니다 ";
        PurchaseText = "결정 획득";
        ResetText = "과충전 취소";
      }
      //Japan
      else if(language == SystemLanguage.Japanese){
    	MenuSelectLevelText = "ステージ";
        MenuOptionsText = "設定";
       

        TutorialText = "チュートリアル ";

        TutorialStep1Text = "ステップ 1";
        TutorialStep2Text = "ステップ 2";
        TutorialStep3Text = "ステップ 3";

        TutorialPage1Text1 = "下のパネルからタワースポットにタワーを移してください";
        TutorialPage1Text2 = "タワー設置料金";

        TutorialPage2Text1 = "アップグレードオプションを見るためにタワーを押してください";
        TutorialPage2Text2 = "アップグレードボタン";
        TutorialPage2Text3 = "売却ボタン";
        TutorialPage2Text4 = "アップグレード料金";

        TutorialPage3Text1 = "敵を本部に近づけさせてはいけません！";
        TutorialPage3Text2 = "時間のスピードをコントロールするためにこのボタンを使ってください";
        TutorialPage3Text3 = "敵を全滅させたら、このボタンを押してください";
        
		LevelEnemiesCountText = "敵残り: ";
        LevelLoseText = "失敗！";
        LevelWinText = "ステージクリア！";
        LevelPauseText = "停止";
        LevelTimeSpeedText = "スピード： ";
        LevelNextWaveText = "次のウェーブ：\n ";
        LevelWaveText = "ウェーブ：\n ";
        LevelLastWaveText = "最後のウェーブ！";
        HardLevelWaveText = "永遠ゲーム";

        FirstWaveText = "ボタンを押してください";

        UpdateAttackText = "攻撃 : ";
        UpdateDistanceText = "距離: ";
        UpdateAmmoText = "弾薬 : ";

        LevelText = "ステージ ";
        HardLevelText = "無限のレベル";
        BonusShop = "ボーナスショップ: ";
        BonusShopDesc = "それを持ち物に追加するために、改善ボタンをクリックしてください";
        BombDesc = "小半径のダメージを与えます";
        IceDesc = "地図のすべての敵をフリーズします";
        AuraDesc = "ボーナスダメージや、銃の攻撃スピードを与えます ";
        PurchaseText = "結晶を購入します ";
        ResetText = "過充電リセットします";
    }
      //German
      else if(language == SystemLanguage.German){
        MenuSelectLevelText = "STUFEN ";
        MenuOptionsText = "OPTIONEN";
       

        TutorialText = "Lernprogramm ";

        TutorialStep1Text = "Schritt 1";
        TutorialStep2Text = "Schritt 2";
        TutorialStep3Text = "Schritt 3";

        TutorialPage1Text1 = "Ziehe den Turm von der unteren Palette auf die Turmstelle";
        TutorialPage1Text2 = "Bauabgabe für den Turm";

        TutorialPage2Text1 = "Klicke auf den Turm, um das Verbesserungsfenster zu öffnen. ";
        TutorialPage2Text2 = "Taste Verbesserung";
        TutorialPage2Text3 = "Taste Verkaufen ";
        TutorialPage2Text4 = "Verbesserungspreis";

        TutorialPage3Text1 = "Lasse die Feinde zu den Toren der Stadt nicht!";
        TutorialPage3Text2 = "Stelle mit diesen Tasten die Zeitgeschwindigkeit ein.";
        TutorialPage3Text3 = "Drücke auf diese Taste, wenn alle Feinde weg sind.";
        
		LevelEnemiesCountText = "Die Zahl von gebliebenen Feinden: ";
        LevelLoseText = "Verloren!";
        LevelWinText = "Du hast die Stufe erfolgreich abgeschlossen!";
        LevelPauseText = "Pause";
        LevelTimeSpeedText = "Geschwindigkeit:  ";
        LevelNextWaveText = "Nächste Welle: \n ";
        LevelWaveText = "Welle :\n ";
        LevelLastWaveText = "Letzte Welle!";
        HardLevelWaveText = "Endlose Wellen";

        FirstWaveText = "Drücke auf die Taste";

        UpdateAttackText = "Angriff : ";
        UpdateDistanceText = "Abstand : ";
        UpdateAmmoText = "Munition : ";

        LevelText = "Stufe ";
        HardLevelText = "endlose Ebene";
        BonusShop = "Bonus-Kaufhaus: ";
        // The backslash-escaped quotes put literal quotation marks into the displayed text.
        BonusShopDesc = "Klick die Tasse \"Verbesserung\", um die zu deinem Inventar hinzufügen.";
        BombDesc = "Beshädigt im kleinen Radius";
        IceDesc = "Einfriert alle Gegner auf die Karte";
        AuraDesc = "Gibt Bonus Abbruch und Geschwindigkeit für deine Kanonen.";
        PurchaseText = "Kristalle kaufen";
        ResetText = "Überladung Abwerfen";
    }
      //French
      else if(language == SystemLanguage.French){
        MenuSelectLevelText = "NIVEAUX";
        MenuOptionsText = "PARAMÈTRES";
       

        TutorialText = "tutoriel ";

        TutorialStep1Text = "Pas 1";
        TutorialStep2Text = "Pas 2";
        TutorialStep3Text = "Pas 3";

        TutorialPage1Text1 = "Mets le château sur le carré pour le construire";
        TutorialPage1Text2 = "Prix de la construction";

        TutorialPage2Text1 = "Clique sur le château pour ouvrir la fenêtre de mise à jour";
        TutorialPage2Text2 = "Mise à jour";
        TutorialPage2Text3 = "Vente";
        TutorialPage2Text4 = "Prix de mise à jour";

        TutorialPage3Text1 = "Ne laisse pas les ennemis s'approcher de ton château!";
        TutorialPage3Text2 = "Utilise ces boutons pour régler la vitesse du temps";
        TutorialPage3Text3 = "Clique sur ce bouton quand il y n'a plus d'ennemis";
        
		LevelEnemiesCountText = "Ennemis à tuer: ";
        LevelLoseText = "Tu as perdu!";
        LevelWinText = "Niveau Achevé!";
        LevelPauseText = "Pause";
        LevelTimeSpeedText = "Vitesse: ";
        LevelNextWaveText = "Vague Suivante:\n ";
        LevelWaveText = "Vague:\n ";
        LevelLastWaveText = "Dernière Vague!";
        HardLevelWaveText = "Vagues infinies";

        FirstWaveText = "Clique sur le bouton";

        UpdateAttackText = "attaque : ";
        UpdateDistanceText = "distance: ";
        UpdateAmmoText = "munitions : ";

         LevelText = "Niveau  ";

          HardLevelText = "niveau sans fin";

           BonusShop = "Boutique des bonuses: ";

          BonusShopDesc = "Cliquez sur le bouton d'amélioration, pour l'ajouter à votre inventaire ";

          BombDesc = "Inflige des dégâts dans un petit rayon ";

          IceDesc = "Gèle tous les ennemis sur la carte ";

          AuraDesc = "Donne un bonus de dégâts et la vitesse d'attaque aux vos armes ";

          PurchaseText = "Acheter des cristaux ";

          ResetText = "Réinitialiser le recharge";
    }
      //Spanish
      else if(language == SystemLanguage.Spanish){
        MenuSelectLevelText = "NIVELES";
        MenuOptionsText = "Ajustes";
       

        TutorialText = "tutorial ";

        TutorialStep1Text = "Paso  1";
        TutorialStep2Text = "Paso  2";
        TutorialStep3Text = "Paso  3";

        TutorialPage1Text1 = "Arrastra la torre desde el panel en el fondo al lugar de la torre";
        TutorialPage1Text2 = "Precio para colocar la torre";

        TutorialPage2Text1 = "Haz clic en la torre para abrir la ventana de mejoras";
        TutorialPage2Text2 = "Botón de mejora";
        TutorialPage2Text3 = "Botón de vender";
        TutorialPage2Text4 = "Precio de mejora";

        TutorialPage3Text1 = "¡No dejes que los enemigos acerquen a tu casa!";
        TutorialPage3Text2 = "Utiliza estas botones para controlar la velosidad del tiempo";
        TutorialPage3Text3 = "Toca en este botón cuando se van los enemigos";
        
		LevelEnemiesCountText = "Enemigos restante: ";
        LevelLoseText = "¡Has perdido!";
        LevelWinText = "¡Nivel completado!";
        LevelPauseText = "Pausa";
        LevelTimeSpeedText = "Velocidad: ";
        LevelNextWaveText = "Próxima oleada: \n ";
        LevelWaveText = "oleada:\n ";
        LevelLastWaveText = "Última oleada!";
        HardLevelWaveText = "Oleadas infinitas";

        FirstWaveText = "Aprieta el botón";

        UpdateAttackText = "ataque : ";
        UpdateDistanceText = "distancia: ";
        UpdateAmmoText = "munición : ";

        LevelText = "Nivel  ";
 
          HardLevelText = "nivel sin fin";
           BonusShop = "Tienda de bonos: ";
          BonusShopDesc = "Haz clic en el botón de mejoracion, para añadirlo a tu inventario ";
          BombDesc = "Hace daño en una área pequeña.  ";
          IceDesc = "Congela todos los enemigos en el mapa ";
          AuraDesc = "Causa una perdida de bonos y reduce la velocidad de tus armas.  ";
          PurchaseText = "Adquiere los cristales  ";
          ResetText = "Reinicia la recarga";
    }
      //Italian
      else if(language == SystemLanguage.Italian){
        MenuSelectLevelText = "LIVELLI ";
        MenuOptionsText = "OPZIONI ";
       

        TutorialText = "lezione ";

        TutorialStep1Text = "Passo 1";
        TutorialStep2Text = "Passo 2";
        TutorialStep3Text = "Passo 3";

        TutorialPage1Text1 = "Sposta la torre dal pannello fino alla posizione desiderata ";
        TutorialPage1Text2 = "Prezzo per la torre ";

        TutorialPage2Text1 = "Clicca sulla torre per aprire la finestra di aggiornamento";
        TutorialPage2Text2 = "Pulsante Aggiorna ";
        TutorialPage2Text3 = "Pulsante Vendita ";
        TutorialPage2Text4 = "Prezzo aggiornamento ";

        TutorialPage3Text1 = "Non lasciar avvicinare i nemici a casa tua! ";
        TutorialPage3Text2 = "Utilizzare questo bottone per scegliere la velocità";
        TutorialPage3Text3 = "Premere questo pulsante quando tutti i nemici sono andati via";
        
		LevelEnemiesCountText = "Nemici rimasti:  ";
        LevelLoseText = "Hai perso! ";
        LevelWinText = "Livello completo! ";
        LevelPauseText = "Pausa ";
        LevelTimeSpeedText = "Velocità:  ";
        LevelNextWaveText = "Prossima Ondata: \n ";
        LevelWaveText = "Ondata:\n ";
        LevelLastWaveText = "Ultima Ondata! !";
        HardLevelWaveText = "Ondate Infinite ";

        FirstWaveText = "Premi il pulsante";

        UpdateAttackText = "attacco: ";
        UpdateDistanceText = "distanza : ";
        UpdateAmmoText = "munizioni : ";

        LevelText = "livello ";

          HardLevelText = "livello infinito";
           BonusShop = "Il negozio di bonus: ";
          BonusShopDesc = "Clicca sul bottone di ammodernamento per aggingerlo nehli attrezzi ";
          BombDesc = "Arreca danni entro il raggio piccolo ";
          IceDesc = "Surgela tutti i nemici sulla mappa ";
          AuraDesc = "Da un danno gratuito e aumenta la velocitá delle sue cannoni ";
          PurchaseText = "Ottenere i cristalli  ";
          ResetText = "Ridurre sovraccarica";
    }
      //Portugese
      else if(language == SystemLanguage.Portuguese){
        MenuSelectLevelText = "NÍVEIS ";
        MenuOptionsText = "OPÇÕES ";
       

        TutorialText = "tutorial ";

        TutorialStep1Text = "Fase  1";
        TutorialStep2Text = "Fase  2";
        TutorialStep3Text = "Fase  3";

        TutorialPage1Text1 = "Mover a torre do painel para a posição desejada ";
        TutorialPage1Text2 = "Preço para a torre ";

        TutorialPage2Text1 = "Clique na torre para abrir a janela de atualização ";
        TutorialPage2Text2 = "Botão para Atualizar ";
        TutorialPage2Text3 = "botão para a Venda ";
        TutorialPage2Text4 = "Preço atualização ";

        TutorialPage3Text1 = "Os inimigos não devem se aproximar! ";
        TutorialPage3Text2 = "Utilize este botão para selecionar a velocidade ";
        TutorialPage3Text3 = "Pressione este botão quando todos os inimigos foram embora";
        
		LevelEnemiesCountText = "Inimigos ainda vivos:  ";
        LevelLoseText = "Você perdeu! ";
        LevelWinText = "Nível completo! ";
        LevelPauseText = "Pausa ";
        LevelTimeSpeedText = "velocidade: ";
        LevelNextWaveText = "Próxima onda: \n ";
        LevelWaveText = "onda:\n ";
        LevelLastWaveText = "Última onda! ";
        HardLevelWaveText = "Ondas infinitas ";

        FirstWaveText = "Pressione o botão";

        UpdateAttackText = "ataque : ";
        UpdateDistanceText = "distância : ";
        UpdateAmmoText = "munição : ";

        LevelText = "nível ";

          HardLevelText = "nível sem fim";

           BonusShop = "Loja de bônus: ";

          BonusShopDesc = "            Toque no botão para melhorar e acrescentar ao seu inventário ";

          BombDesc = "Destruir em pequeno raio  ";

          IceDesc = "Congela todos os inimigos no mapa ";

          AuraDesc = "Dá muitos bônus e fazer seus canhões mais rápido  ";

          PurchaseText = "Pbter cristais  ";

          ResetText = "Cancelar sobrecarga";
    }
    } 
}
