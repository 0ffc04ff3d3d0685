using UnityEngine;

/// <summary>
/// Looping player for a single boss effect at half volume, on its own AudioSource.
/// </summary>
public class SoundManager3 : MonoBehaviour
{
	#region Singletone
	public static SoundManager3 sm3;
	#endregion
	
	public AudioClip boss_Tale_Smog_Fire;
	
	void Awake()
	{
		// A copy kept from the scene before stops with it, so its loop does not play on.
		if(sm3 != null && sm3 != this)
			Destroy(sm3.gameObject);
		sm3 = this;
		DontDestroyOnLoad(this);
	}
	
	public void PlayBossTaleSmogFire()
	{
		audio.clip = boss_Tale_Smog_Fire;
		audio.volume = 0.5f;
		audio.loop = true;
		audio.Play();
	}
	
	public void PlayStop()
	{
		audio.Stop();
	}
}
