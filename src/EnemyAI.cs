using UnityEngine;

/// <summary>
/// Walks one enemy along its path in world space; at the end it takes its damage off the base
/// life and removes itself. A placed Tower5 on the way stops it until the box is worn down.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	public static GameObject[] CommonPath;
	public static GameObject[] CommonPath2;
	public static GameObject[] FlyPath;

	public float EnemyPrice;
	public float BaseSpeed;
	public float CurrentSpeed;
	public float Damage;

	public bool isFlying;

	public GameObject IceColb;
	public GameObject BoomAnimation;
	public GameObject spawnPoint;

	public AudioSource enemyAudioSource;

	private GameObject[] path;
	private int point;
	private float hitTimer;
	private EnemyHP hp;

	void Awake()
	{
		// Taken here, not in Start, because SpawnerAI may raise CurrentSpeed right after creation.
		CurrentSpeed = BaseSpeed;
		hp = GetComponent<EnemyHP>();

		//Общий звук врагов: EnemyHP снимает врага со счёта при уничтожении
		enemyAudioSource = GameObject.Find("enemySound").GetComponent<AudioSource>();
		enemyAudioSource.GetComponent<EnemySound>().EnemiesCount++;
		if (Navigation.SoundEnabled && !enemyAudioSource.isPlaying)
			enemyAudioSource.Play();
	}

	void Start()
	{
		// spawnPoint is set by SpawnerAI after Awake, so the path is picked here.
		if (isFlying)
			path = FlyPath;
		else if (spawnPoint == GameVars.SpawnPoints[0])
			path = CommonPath;
		else
			path = CommonPath2;
		point = 0;
	}

	void Update()
	{
		if (GameVars.PauseCheck || GameVars.isOver || hp.fireEnemy)
			return;

		//Коробка (Tower5) на пути: стоим и бьём её раз в секунду
		TurretAI box = FindBox();
		if (box != null)
		{
			hitTimer += Time.deltaTime * Navigation.timeScaling;
			if (hitTimer >= 1f)
			{
				hitTimer = 0f;
				box.healthKorobka -= (int)Damage;
			}
			return;
		}
		hitTimer = 0f;

		Vector3 target = path[point].transform.position;
		transform.position = Vector3.MoveTowards(transform.position, target, CurrentSpeed * Time.deltaTime * Navigation.timeScaling);
		if (transform.position == target)
			point++;

		// End of the path: the base loses this enemy's damage.
		if (point >= path.Length)
		{
			GameVars.BaseLife -= Damage;
			GameVars.passedEnemies++;
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Returns the placed Tower5 under this walking enemy, or null.
	/// </summary>
	TurretAI FindBox()
	{
		if (isFlying)
			return null;
		foreach (Collider c in Physics.OverlapSphere(transform.position, 0.05f))
		{
			if (c.name == "Tower5(Clone)" && c.tag == "placed")
				return c.GetComponent<TurretAI>();
		}
		return null;
	}
}
