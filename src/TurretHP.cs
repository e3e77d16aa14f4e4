/*
 * Holds a tower's type and level and turns them into combat stats. UpgradeTower looks up a fixed
 * table for that type and level, writes the values into the sibling TurretAI and resizes the tower
 * and bullet sprites. It runs once in Awake, and again on the next Update after something sets
 * upgradeCheck, which it then clears. Awake and OnDestroy keep GameVars.TurretsList and
 * TurretCount in step with the towers that exist. For any level above 1, a level-up sound plays
 * from the second AudioSource.
 */
using UnityEngine;

public class TurretHP : MonoBehaviour {
	public int TurretLevel;
	public int towerType;
	public bool upgradeCheck;
	public AudioClip[]LevelUpSounds;
	public AudioSource[]sounds;
	public AudioSource BulletSound;
	public AudioSource LevelUpSound;
	public Sprite[] TurretImages;
	public Sprite[] BulletImages;
	public Sprite[] FireImages;
	public GameObject CurrentFire;
	public GameObject CurrentBullet;
	public GameObject[] Bullets;
	public Vector2[] FirePositions;//order: 90, 0, 180, 270(25,45,0,15 precentage of difference in hight)

	void Awake(){
		GameVars.TurretsList.Add(this.gameObject);
		GameVars.TurretCount++;
		// Stats are applied here so the tower fights with its level's values from its first frame.
		UpgradeTower();
	}
	
	void Start()
	{
     // Expects at least two AudioSources on the object: the first for shots, the second for
     // level-up sounds.
     sounds=GetComponents<AudioSource>();
	 BulletSound=sounds[0];
	 LevelUpSound=sounds[1];
	}
	
	void Update () {
		// upgradeCheck works as a request flag; UpgradeTower clears it, so each request applies
		// the stats once.
		if(upgradeCheck)
		{			
			UpgradeTower();
		}
	}
	void OnDestroy()
	{
		GameVars.TurretsList.Remove(this.gameObject);
		GameVars.TurretCount--;
		// Clears the panel-press flag when a temporary preview tower is removed while that flag is
		// set.
		if(this.gameObject.tag=="tmptower" && TurretMenu.pressOnPanelCheck==true){TurretMenu.pressOnPanelCheck=!TurretMenu.pressOnPanelCheck;}
	}
	/// <summary>
	/// C# picks this overload for calls with ten arguments, and it leaves TurretAI.shootCooldown
	/// unchanged. The arguments are ammo, damage, range, reload time, price, upgrade price and
	/// attack speed, then the next level's ammo, range and damage.
	/// </summary>
	void UpdateStats(int ammo, float damage, float maxDist, float reloadCd, float towerPrice, float updTowerPrice, float attackSpeed, int updAmmo, float updDistance, float updDamage){
			gameObject.GetComponent<TurretAI>().ammo=ammo;
			gameObject.GetComponent<TurretAI>().Damage=damage;
			gameObject.GetComponent<TurretAI>().maxDistance=maxDist;
			gameObject.GetComponent<TurretAI>().reloadCooldown=reloadCd;
			gameObject.GetComponent<TurretAI>().TowerPrice=towerPrice;
			gameObject.GetComponent<TurretAI>().attackSpeed=attackSpeed;
			gameObject.GetComponent<TurretAI>().updTowerPrice=updTowerPrice;
			gameObject.GetComponent<TurretAI>().updAmmo=updAmmo;
			gameObject.GetComponent<TurretAI>().updDistance=updDistance;
			gameObject.GetComponent<TurretAI>().updDamage=updDamage;
	}	
	/// <summary>
	/// Picked for calls with eleven arguments, with shootCooldown in eighth place. Type 1 level 1
	/// passes 30, 17, 120, 3, 50, 100, 10, 0.5, 40, 150, 20. That gives 30 ammo, 17 damage, range
	/// 120, reload 3, price 50, upgrade price 100, attack speed 10 and a shot cooldown of 0.5. The
	/// last three, 40, 150 and 20, are the upgrade ammo, range and damage.
	/// </summary>
	protected virtual void UpdateStats(int ammo, float damage, float maxDist, float reloadCd, float towerPrice, float updTowerPrice, float attackSpeed, float shootCooldown, int updAmmo, float updDistance, float updDamage){
			gameObject.GetComponent<TurretAI>().ammo=ammo;
			gameObject.GetComponent<TurretAI>().Damage=damage;
			gameObject.GetComponent<TurretAI>().maxDistance=maxDist;
			gameObject.GetComponent<TurretAI>().reloadCooldown=reloadCd;
			gameObject.GetComponent<TurretAI>().TowerPrice=towerPrice;
			gameObject.GetComponent<TurretAI>().attackSpeed=attackSpeed;
			gameObject.GetComponent<TurretAI>().shootCooldown=shootCooldown;
			gameObject.GetComponent<TurretAI>().updTowerPrice=updTowerPrice;
			gameObject.GetComponent<TurretAI>().updAmmo=updAmmo;
			gameObject.GetComponent<TurretAI>().updDistance=updDistance;
			gameObject.GetComponent<TurretAI>().updDamage=updDamage;
	}		
	void UpgradeTower()
	{
		print(towerType);
		// Mutes the first AudioSource while the game is over or time is stopped, and unmutes it
		// otherwise.
		if(GameVars.isOver==true || Time.timeScale==0)
		{
			GetComponent<AudioSource>().mute=true;
		}
		else
		{
			GetComponent<AudioSource>().mute=false;
		}
		// Each type has its own level table. A level with no entry changes no stats, but still
		// plays the sound and clears the flag. Type 1 is the only type that uses the overload that
		// also sets shootCooldown.
		if(towerType==1)// sweet candy
		{
			if(TurretLevel==1)
			{
		        UpdateStats(30, 17,120,3,50, 100, 10, 0.5f,40,150,20);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				// Expects a child named "Bullet"; its sprite size is set together with the tower's
				// own size.
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=18;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=120;
			}
			else if(TurretLevel==2)
			{
		        UpdateStats(40, 20, 150, 3, 100, 150, 10, 0.4f,60,170,30);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=18;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=120;
			}
		}		
		else if(towerType==2)//Tutti-frutsi
		{
			if(TurretLevel==1)
			{
		        UpdateStats(6, 30, 160, 3, 75, 100, 10,  6,170,35);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=7;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=60;
			}
			else if(TurretLevel==2)
			{
		        UpdateStats(6, 35, 170, 3, 100, 170, 10,  8,200,45);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=7;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=60;
			}
			else if(TurretLevel==3)
			{
		        UpdateStats(8, 45, 200, 3, 170, 250, 10,  10,220,80);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=7;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=60;
			}
			else if(TurretLevel==4)
			{
		        UpdateStats(10, 80, 220, 3, 250, 999, 10,  20,270,130);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=7;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=60;
			}
			else if(TurretLevel==5)
			{
		        UpdateStats(20, 130, 270, 2, 999, 0, 10,  0,0,0);
				gameObject.GetComponent<UISprite>().width=110;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=7;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=60;
			}
		}
		else if(towerType==3)//fruit
		{
			if(TurretLevel==1)
			{
		        UpdateStats(100, 13, 100, 10, 150, 220, 10,  100,120,20);
				gameObject.GetComponent<UISprite>().width=60;
				gameObject.GetComponent<UISprite>().height=70;	
				// At level 1 this type blanks the sprite of its Bullet1 child.
				gameObject.transform.FindChild("Bullet1").GetComponent<UISprite>().spriteName=string.Empty;
			}
			else if(TurretLevel==2)
			{
		        UpdateStats(100, 20, 120, 10, 220, 300, 10,  100,150,25);
				// Shifts the tower by (20, 30) on every run at level 2, so a repeated request at
				// this level moves it again.
				gameObject.transform.localPosition=new Vector2(gameObject.transform.localPosition.x+20,gameObject.transform.localPosition.y+30);
				gameObject.GetComponent<UISprite>().width=90;
				gameObject.GetComponent<UISprite>().height=110;
			}
			else if(TurretLevel==3)
			{
		        UpdateStats(100, 25, 150, 10, 300, 400, 10,  100,190,40);
				gameObject.GetComponent<UISprite>().width=90;
				gameObject.GetComponent<UISprite>().height=110;
			}
		}
		else if(towerType==4)//deep freeze
		{
			if(TurretLevel==1)
			{
		        UpdateStats(20, 15, 125, 4, 45, 110, 10,  20,130,25);
				gameObject.GetComponent<UISprite>().width=130;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=18;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=120;
			}
			else if(TurretLevel==2)
			{
		        UpdateStats(20, 25, 130, 4, 110, 170, 10,  20,170,40);
				gameObject.GetComponent<UISprite>().width=130;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=18;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=120;
			}
			else if(TurretLevel==3)
			{
				UpdateStats(20, 40, 170, 3, 170, 240, 15,  20,200,70);
				gameObject.GetComponent<UISprite>().width=130;
				gameObject.GetComponent<UISprite>().height=110;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().width=18;
				gameObject.transform.FindChild("Bullet").GetComponent<UISprite>().height=120;
			}
		}
		else if(towerType==5)//police korobka
		{
			if(TurretLevel==1)
			{
		        UpdateStats(10, 20, 100, 5, 50, 150, 10, 10,170,30);
				gameObject.GetComponent<UISprite>().width=100;
				gameObject.GetComponent<UISprite>().height=50;
			}
			else if(TurretLevel==2)
			{
		        UpdateStats(10, 30, 200, 5, 150, 190, 10, 10,170,40);
				gameObject.GetComponent<UISprite>().width=150;
				gameObject.GetComponent<UISprite>().height=60;
				// Raises health from the 100 that TurretAI.Awake gives Tower5 to 200.
				gameObject.GetComponent<TurretAI>().healthKorobka=200;
			}
		}
		else if(towerType==6)//laser magenta
		{
			if(TurretLevel==1)
			{
		        // This type only changes stats; its sprite sizes are left as they are.
		        UpdateStats(20, 25, 120, 7, 90, 130, 15,  20,120,40);
			}
			else if(TurretLevel==2)
			{
				UpdateStats(20, 40, 120, 7, 130, 190, 15, 25,160,50);
			}
			else if(TurretLevel==3)
			{
				UpdateStats(25, 50, 160, 11, 190, 330, 20, 30,190,95);
			}
			else if(TurretLevel==4)
			{
				UpdateStats(30, 95, 190, 15, 330, 999, 20,  60,250,155);
			}
			else if(TurretLevel==5)
			{
				UpdateStats(60, 155, 250, 15, 999, 0,20,  0,0,0);
			}
		}//laser end
		if(Navigation.SoundEnabled && TurretLevel!=1){
			// Sounds are indexed by level minus one, so level 3 plays LevelUpSounds[2], and the
			// array needs an entry for each level reached.
			LevelUpSound.clip=LevelUpSounds[TurretLevel-1];
			LevelUpSound.Play();}
		upgradeCheck=false;
	}
}
