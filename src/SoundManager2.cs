/*
 * Plays looping boss engine clips at half volume on one AudioSource. Starting a new loop replaces
 * the current one, and AudioStop ends it. The newest instance takes sm2 and survives scene loads.
 */
using UnityEngine;

public class SoundManager2 : MonoBehaviour
{
	#region Singleone
	public static SoundManager2 sm2;
	#endregion
	
	public AudioClip Boss3_engin;
	public AudioClip Boss4_engin;
	public AudioClip Boss5_engin;
	public AudioClip Helgi_engin;
	
	void Awake()
	{
		// A copy kept from the scene before stops with it, so its loop does not play on.
		if(sm2 != null && sm2 != this)
			Destroy(sm2.gameObject);
		sm2 = this;
		DontDestroyOnLoad(this);		
	}

	public void Boss3Engin()
	{
		// Each call resets the volume and replaces the clip, so only one engine sound plays at a
		// time.
		audio.volume = 0.5f;
		audio.clip = Boss3_engin;
		audio.loop = true;
		audio.Play();
	}
	
	public void Boss4Engin()
	{
		audio.volume = 0.5f;
		audio.clip = Boss4_engin;
		audio.loop = true;
		audio.Play();
	}
	
	public void Boss5Engin()
	{
		audio.volume = 0.5f;
		audio.clip = Boss5_engin;
		audio.loop = true;
		audio.Play();
	}
	
	public void HelGiEngin()
	{
		audio.volume = 0.5f;
		audio.clip = Helgi_engin;
		audio.loop = true;
		audio.Play();
	}
	
	public void AudioStop()
	{
		// Stops whichever engine clip is looping.
		audio.Stop();
	}
}
