/*
 * Plays a one-shot sprite sequence on this object's UISprite, starting from Start and advancing
 * one frame every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class fireAnimation : MonoBehaviour {

	
	void Start () {
		GetComponent<UISprite>().spriteName = "man_fire1";
		StartCoroutine( fireAnim() );
	}

	void Update () {
	
	}

	IEnumerator fireAnim(){

		yield return new WaitForSeconds (0.2f);		
		
		GetComponent<UISprite>().spriteName = "man_fire2";
		
		yield return new WaitForSeconds (0.2f);	
		
		GetComponent<UISprite>().spriteName = "man_fire3";
		
		yield return new WaitForSeconds (0.2f);	
		
		// The coroutine ends here, so this final frame stays on screen with no looping.
		GetComponent<UISprite>().spriteName = "man_fire4";
	}
}
