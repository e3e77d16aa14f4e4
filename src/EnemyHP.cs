/*
 * Tracks one enemy's health, draws it as a scaled and colour-blended bar, and at zero pays out,
 * plays a death sound and removes the enemy. Awake registers the enemy in the shared GameVars list
 * and count and prepares a hidden coin. Start creates the death animation and caches the bar width
 * and audio sources, so ChangeHP depends on Start having run. Update detects death once, switches
 * to a burning animation and starts a coroutine that destroys the object, and OnDestroy undoes the
 * registration.
 */
using UnityEngine;
using System.Collections;

public class EnemyHP : MonoBehaviour
{
	public float maxHP = 100f;
	public float curHP = 100f;

	public Color MaxDamageColor = Color.red;
	public Color MinDamageColor = Color.green;

	public GameObject hpBar;

	public AudioClip[] deathSounds;
	private AudioSource deathSource;

	public bool deathCheck;

	private AudioSource enemySource;
	
	private float maxBar;
	
	private float tParam;

	private float enemyPrc;

	private UISprite hpBarSprite;

	private GameObject tmpCoin;
	private GameObject deathAnimation;

	private static GameObject Root;

	public bool fireEnemy;

	private bool die = false;

	void Awake()
	{
		Root = GameObject.Find("UI Root");

		GameVars.EnemyList.Add(this.gameObject);
		GameVars.EnemyCount++;

		// Keeping maxHP at least 1 prevents division by zero in every curHP/maxHP ratio.
		if (maxHP < 1)
			maxHP = 1;
		
		deathCheck = false;

		hpBarSprite = hpBar.GetComponent<UISprite>();
		enemyPrc = this.gameObject.GetComponent<EnemyAI>().EnemyPrice;

		//Добавляем монетки
		tmpCoin = NGUITools.AddChild(Root, GameVars.CoinPrefab);
		tmpCoin.GetComponent<AddMoney>().GetParams(this.gameObject.transform.localPosition, this.gameObject.GetComponent<EnemyAI>().EnemyPrice);
		tmpCoin.SetActive(false);
	}

	void Start()
	{
		//Добавляем анимацию смерти
		deathAnimation = NGUITools.AddChild(Root, this.gameObject.GetComponent<EnemyAI>().BoomAnimation);

		deathAnimation.GetComponent<UI2DSprite>().width = this.gameObject.GetComponent<UISprite>().width;
		deathAnimation.GetComponent<UI2DSprite>().height = this.gameObject.GetComponent<UISprite>().height;
		deathAnimation.GetComponent<UI2DSprite>().depth = this.gameObject.GetComponent<UISprite>().depth+1;
		
		maxBar = hpBar.transform.localScale.x;
		tParam = 0f;
		
		enemySource = GetComponent<EnemyAI>().enemyAudioSource;
		deathSource = GameObject.Find("deathSound").GetComponent<AudioSource>();
	}

	// Изменяет уровень здоровья
	public void ChangeHP(float adjust)
	{
		// Healing past maxHP clamps to maxHP.
		if (curHP + adjust > maxHP)
		{
			curHP = maxHP;		
		}
		else
		{
			// Damage has no floor here, so curHP can go below zero, which Update treats as death.
			curHP += adjust;
		}
		// The bar width is proportional to health: with maxBar 2, curHP 25 and maxHP 100, the x
		// scale is 0.5.
		hpBar.transform.localScale = new Vector3(maxBar * (curHP/maxHP), hpBar.transform.localScale.y, hpBar.transform.localScale.z);
	}

	//Замедление башни мороза
	public virtual void ChangeHP(float adjust, int towerType)
	{
		// This overload applies adjust only when it would overflow maxHP or when towerType is 3;
		// otherwise it does nothing.
		if (curHP + adjust > maxHP)
		{
			curHP = maxHP;		
			hpBar.transform.localScale = new Vector3(maxBar, hpBar.transform.localScale.y, hpBar.transform.localScale.z);
		}
		else if (towerType == 3)
		{
			// tParam accumulates across calls, so each later call applies a larger share of
			// adjust, capped once Lerp clamps t at 1; with tParam 0.1 and adjust -20, health drops
			// by 2.
			tParam += Time.deltaTime / 2 * Navigation.timeScaling;
			curHP = Mathf.Lerp(curHP, curHP + adjust, tParam);
			hpBar.transform.localScale = new Vector3(maxBar * (curHP/maxHP), hpBar.transform.localScale.y, hpBar.transform.localScale.z);
		}
	}

	void Update()
	{

		// At half health the colour is the midpoint between MaxDamageColor and MinDamageColor.
		hpBarSprite.color = Color.Lerp(MaxDamageColor, MinDamageColor, curHP / maxHP);
		hpBar.transform.rotation = Quaternion.LookRotation(new Vector3(0,0,135));

		// The die flag keeps this block to a single run while curHP stays at or below zero during
		// the destroy delay.
		if (curHP <= 0 && !die)
		{
			die = true;
			deathCheck = true;

			// On HardLevel, kills pay nothing and the coin is destroyed instead of shown.
			if(Application.loadedLevelName != "HardLevel")
				GameVars.PlayerMoney += enemyPrc;
			
			GameVars.killedEnemies++;
			GameVars.waveDelayTimer++;
			
			// The integer Random.Range excludes its upper bound, so any clip index can be picked.
			deathSource.clip = deathSounds[Random.Range(0, deathSounds.Length)];
			deathSource.Play();
			
			//Активация монеток
			if(Application.loadedLevelName != "HardLevel")
			{
				tmpCoin.transform.localPosition = this.gameObject.transform.localPosition;
				tmpCoin.SetActive(true);
			}
			else
				Destroy(tmpCoin);
			//Смена анимации на уничтожение юнит(я)та
			if(this.name == "enemy1(Clone)")
			{
				this.GetComponent<UISpriteAnimation>().namePrefix = "man_fire";
				print("FIRE");
			}
			else if (this.name == "enemy2(Clone)")
			{
				this.GetComponent<UISpriteAnimation>().namePrefix = "man_karton_fire";
			}
			else if(this.name == "enemy3(Clone)")
			{
				this.GetComponent<UISpriteAnimation>().namePrefix = "man_plastik_fire";
			}
			else if(this.name == "enemy4(Clone)")
			{
				this.GetComponent<UISpriteAnimation>().namePrefix = "man_big_fire";
			}
			
			this.GetComponent<UISpriteAnimation>().framesPerSecond = 4;
			fireEnemy = true;
			
			this.transform.FindChild("hp").GetComponent<UISprite>().spriteName = null;
			StartCoroutine(deathMob());
		}

		//Включение/Выключение звуков врага при паузе
		if(GameVars.isOver || Navigation.timeScaling == 0 || !Navigation.SoundEnabled)
			deathSource.mute = true;
		else if(!GameVars.isOver || Navigation.timeScaling == 1 || Navigation.SoundEnabled)
			deathSource.mute = false;
		
	}

	void OnDestroy()
	{
		GameVars.EnemyList.Remove(this.gameObject);
		GameVars.EnemyCount--;
		// This decrements the counter that EnemySound watches to stop the shared enemy sound at
		// zero.
		enemySource.GetComponent<EnemySound>().EnemiesCount --;

		// On HardLevel, a wave counts as finished when the last enemy is destroyed.
		if(Application.loadedLevelName == "HardLevel" && GameVars.EnemyCount == 0)
		{
			GameVars.hardLevelWavesCount++;
		}
	}

	//Ожидание проигрывания анимации взрыва перед удалением объекта
	IEnumerator deathMob()
	{
		yield return new WaitForSeconds(0.4f);
		Destroy(this.gameObject);
	}
}
