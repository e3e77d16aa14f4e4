/*
 * Pauses by freezing time and flagging pause and menu, unless a menu is open.
 */
using UnityEngine;

public class UIAnimations : MonoBehaviour {

	void Update () {
	}

	public void PauseAnimation() {
        if (!GameVars.MenuCheck)
        {
            Time.timeScale = 0.0f;
            GameVars.PauseCheck = true;
            GameVars.MenuCheck = true;
        }
    }

}
