using UnityEngine;

/// <summary>
/// A fired copy of a tower's Bullet: flies to its target and deals the tower's current Damage.
/// The original, still a child of its tower, does nothing.
/// </summary>
public class BulletAI : MonoBehaviour
{
	public GameObject target;
	public float speed = 3f;
	public TurretAI tower;

	void Update()
	{
		if (transform.parent == tower.transform)
			return;

		// The target died or was removed before the bullet got there.
		if (target == null || target.GetComponent<EnemyHP>().fireEnemy)
		{
			Destroy(gameObject);
			return;
		}

		Vector3 aim = target.transform.position;
		transform.position = Vector3.MoveTowards(transform.position, aim, speed * Time.deltaTime * Navigation.timeScaling);
		if (transform.position == aim)
		{
			// Damage is read on the hit, so the aura bonus counts.
			target.GetComponent<EnemyHP>().ChangeHP(-tower.Damage);
			Destroy(gameObject);
		}
	}
}
