/*
 * Drives one placed tower each frame: it finds the nearest enemy in GameVars.EnemyList, turns
 * toward it, and fires on a shot timer until the magazine is empty. It then runs a reload timer,
 * shown by a shrinking bar. TurretHP writes stats such as ammo, Damage, maxDistance and the
 * cooldowns into its public fields. Most towers spawn bullet copies under the UI root, while
 * Tower3 damages its target directly on each shot. Tower5 never aims; its only role here is to
 * free its ground spot once its health reaches zero.
 */
using UnityEngine;

public class TurretAI : MonoBehaviour {
	public float Damage = 10f;
	public float maxDistance = 10f;
	public float minDistance = 1f;
	public GameObject[] AllTargets;
	public GameObject currentTarget;
	public float rotationSpeed = 2f;
	public float attackSpeed = 10f;
	public float shootCooldown = 0.5f;
	public float reloadCooldown = 2f;
	public int ammo = 10;
	public GameObject Ground;
	public GameObject Fire;
	public GameObject Bullet;
	public GameObject tmp;
	public GameObject reloadBar;
	public GameObject reloadBarChanged;
	public GameObject BonusAura;
	public float TowerPrice;
	public float updTowerPrice;
	public float updDamage;
	public float updDistance;
	public float shootTimer, reloadTimer;
	public int updAmmo;
	/// <summary>
	/// Magazine size captured in Awake; ammo is refilled from it after each reload.
	/// </summary>
	private int ammobag;
	/// <summary>
	/// Full width of the reload bar, read in Start, so the bar can be scaled as a fraction of it.
	/// </summary>
	private float maxBar;
	private GameObject Root;
	private UISpriteAnimation anim;
	public int healthKorobka;

	void Awake()
	{
		ammobag = ammo;
		Root = GameObject.Find ("UI Root");
		if(gameObject.name=="Tower4(Clone)" || gameObject.name=="Tower6(Clone)" || gameObject.name=="Tower1(Clone)")
		{
			anim=GetComponent<UISpriteAnimation>();
		}
		else{
			anim=null;
		}
		if(gameObject.name=="Tower5(Clone)")
		{
			healthKorobka=100;
		}
	}
	
	void Start()
	{
		maxBar=reloadBar.transform.localScale.x;
	}

	void Update () {
		// Combat logic runs only while the game is not paused and the tower carries the "placed"
		// tag.
		if(!GameVars.PauseCheck && gameObject.tag=="placed"){
		if(Navigation.SoundEnabled==false ||GameVars.PauseCheck==true || GameVars.isOver==true)
		{
			GetComponent<AudioSource>().volume=0;
		}
		else
		{
			GetComponent<AudioSource>().volume=0.5f;
		}
		if(reloadTimer>0)
		{
				if(reloadBarChanged==null){
			reloadBarChanged=NGUITools.AddChild(this.gameObject,reloadBar);}
			reloadBarChanged.SetActive(true);
			reloadBarChanged.transform.rotation=Quaternion.LookRotation(new Vector3(0,0,135));
			// Bar width shrinks with the remaining reload time: maxBar 1, reloadTimer 1.5 and
			// reloadCooldown 3 give a width of 0.5.
			reloadBarChanged.transform.localScale=new Vector3(maxBar*(reloadTimer/reloadCooldown), reloadBarChanged.transform.localScale.y, reloadBarChanged.transform.localScale.z);
			reloadTimer-=Time.deltaTime*Navigation.timeScaling;
			Fire.SetActive(false);
			Bullet.SetActive(false);
			if(anim)
			{
				anim.enabled=false;
			}
		}
		// Tower5, and any target flagged fireEnemy, skip aiming and firing and fall to the else
		// branch, which looks for a new target.
		if(currentTarget!=null && this.gameObject.name!="Tower5(Clone)" && !currentTarget.GetComponent<EnemyHP>().fireEnemy)// distance check etc
		{			
			float distance=Vector2.Distance(this.gameObject.transform.localPosition,currentTarget.transform.localPosition);
			// The target must lie strictly between minDistance and maxDistance, measured between
			// 2D local positions.
			if(distance>minDistance && maxDistance>distance)
			{//turnnig
				Quaternion toRotation=Quaternion.LookRotation(transform.localPosition - currentTarget.transform.localPosition, Vector3.forward);
				// Zeroing x and y keeps only the turn about the z axis, so the turret rotates flat
				// in the view.
				toRotation.x=0;
				toRotation.y=0;
				transform.rotation=Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime* rotationSpeed*5*Navigation.timeScaling);
				// Reload finishes only while a target is in range; a timer that went below zero is
				// clamped to 0 and the bar is removed.
				if(reloadTimer<0)
				{
					reloadTimer=0;
					Destroy(reloadBarChanged);
				}
				if(reloadTimer==0)
				{
					//shooting section
					if(shootTimer>0)
					{
						shootTimer-=Time.deltaTime*Navigation.timeScaling;
					}//if
					if(shootTimer<0)
					{
						shootTimer=0;
					}
					if(shootTimer==0)
					{
						//creating fire bullet then ammo--
						if(Navigation.SoundEnabled && this.gameObject.name=="Tower3(Clone)")//freezing slow shot tower
						{
							if(!GetComponent<AudioSource>().isPlaying){
								GetComponent<AudioSource>().Play();}
						}
						else if(Navigation.SoundEnabled && this.gameObject.name!="Tower3(Clone)")
						{
							GetComponent<AudioSource>().Play();
						}
						if(this.gameObject.name!="Tower3(Clone)")
						{
		                    if(anim)
							{
							   string animName=GetComponent<UISprite>().spriteName;
							   // Drops the last two characters of the current sprite name to get
							   // the animation prefix; "gun01" would become "gun".
							   animName=animName.Remove(animName.Length-2);
							   GetComponent<UISpriteAnimation>().enabled=true;
							   GetComponent<UISpriteAnimation>().namePrefix=animName;
							}
						Fire.SetActive(true);
			         if(this.gameObject.name=="Tower5(Clone)" && this.gameObject.GetComponent<TurretHP>().TurretLevel==4)//making truba up for korobka 4th lvl
					 {
							Vector2 firePos=Fire.transform.localPosition;
						    firePos.y=43;
							firePos.x=-3;
							Fire.transform.localPosition=firePos;
					 }

						tmp=NGUITools.AddChild(Fire,Bullet);
						// Reparented to the UI root so the fired bullet no longer moves with the
						// turret's rotation.
						tmp.transform.parent=Root.transform;
						tmp.SetActive(true);
						ammo--;
						}
						else
						{
							// Tower3 shows its beam and applies damage at once, and this branch
							// does not spend ammo.
							Bullet.SetActive(true);
							EnemyHP eh=currentTarget.GetComponent<EnemyHP>();
							if(eh!=null)
							{
							eh.ChangeHP(-Damage,gameObject.GetComponent<TurretHP>().towerType);
							} 
						}
						shootTimer=shootCooldown;

					}//shoot right side
					// Reload also starts when no enemies remain, which refills the magazine
					// between waves.
					if(ammo<=0 || GameVars.EnemyCount==0)
					{
						reloadTimer=reloadCooldown;
						if(this.gameObject.name=="Tower3(Clone)")
						{
							GetComponent<AudioSource>().Stop();
						}
						ammo=ammobag;
					}
				}//no reload	

			}//lock distance
			else
			{
				currentTarget=null;
				if(anim)
				{
					anim.enabled=false;
				}//if
				// Removes the most recently spawned bullet once the target leaves range.
				Destroy(tmp);
			}
		}//if not null and checks
		else{
			currentTarget=FindTarget();
			// Bullet is the template cloned on each shot, so the new target is set on it before
			// any copy is made.
			Bullet.GetComponent<BulletAI>().target=currentTarget;
			if(this.gameObject.name=="Tower3(Clone)")
			{
				GetComponent<AudioSource>().Stop();
			}
			Fire.SetActive(false);
			Bullet.SetActive(false);
			if(anim)
			{
				anim.enabled=false;
			}
		}
		}
		// Runs even for unplaced towers, hiding the bullet and stopping sound during a pause.
		if(GameVars.PauseCheck)
		{
			Bullet.SetActive(false);
			GetComponent<AudioSource>().Stop();
		}
		if(healthKorobka<=0 && this.gameObject.name=="Tower5(Clone)")
		{
			// Destroy takes effect after this frame, so the lines below can still restore the
			// ground spot using this tower's TurretMenu.
			Destroy(gameObject);
			Ground.tag="towerplace";
			Ground.GetComponent<BoxCollider>().enabled=true;
			Ground.GetComponent<UISprite>().spriteName=GetComponent<TurretMenu>().TowerSpot.name;	
		}
	}

	public GameObject FindTarget()
	{
		// Zero marks that no enemy has been seen yet, so the first enemy in the list is always
		// taken.
		float closestdist=0;
		GameObject closestenemy=null;
		GameObject[] enemylist=GameVars.EnemyList.ToArray();
		foreach(GameObject item in enemylist)
		{
			if(Vector2.Distance(item.transform.localPosition,this.gameObject.transform.localPosition)<closestdist || closestdist==0)
			{
				closestdist=Vector2.Distance(item.transform.localPosition,this.gameObject.transform.localPosition);
				closestenemy=item;
			}
		}
		// If the nearest enemy is out of range, the result is null; an empty list also returns
		// null. Enemies at 50, 30 and 80 give 30, and with a maxDistance of 20 the result is null.
		if(closestdist>maxDistance)
		{
			return null;
		}
		return closestenemy;
	}//end of findtarget
}//class
