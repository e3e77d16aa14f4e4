/*
 * Plays the enemy sound when sound is enabled and stops it once EnemiesCount reaches zero.
 */
using UnityEngine;

public class EnemySound : MonoBehaviour {
	private AudioSource snd;
	public int EnemiesCount;

	void Awake ()
	{
			snd = GetComponent<AudioSource>();
	}
	
	void Start ()
	{
		if(Navigation.SoundEnabled == true)
			snd.Play();
		else
			snd.Stop();
	}

	void Update()
	{
		if(EnemiesCount == 0)
			snd.Stop();
	}
}
