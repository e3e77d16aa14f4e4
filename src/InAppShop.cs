using UnityEngine;

/// <summary>
/// Starts Unibill's currency store, so the gem balance can be read and changed.
/// </summary>
public class InAppShop
{
	public void Init()
	{
		Unibiller.Initialise();
	}
}
