using UnityEngine;
using System.Collections;

/// <summary>
/// The coin shown where an enemy died: it rises a little for a second and removes itself. The
/// money itself is paid by EnemyHP.
/// </summary>
public class AddMoney : MonoBehaviour
{
	public UILabel PriceLabel;

	public void GetParams(Vector3 position, float price)
	{
		transform.localPosition = position;
		PriceLabel.text = "+" + price;
	}

	// Runs on the first frame the coin is shown, not when EnemyHP creates it hidden.
	void Start()
	{
		Vector3 pos = transform.localPosition;
		pos.y += 30;
		TweenPosition.Begin(gameObject, 1f, pos);
		StartCoroutine(DestroyCoin());
	}

	IEnumerator DestroyCoin()
	{
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
	}
}
