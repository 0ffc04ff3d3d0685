/*
 * Plays background music on one AudioSource. Each method swaps the clip and restarts playback. The
 * menu, play, select and boss tracks loop; the clear, game-over and ending tracks play once. The
 * newest instance takes sm and survives scene loads.
 */
using UnityEngine;

public class SoundManagerBack : MonoBehaviour {

	public static SoundManagerBack sm;
	public AudioClip Main_title;
	public AudioClip Play_bgm;
	public AudioClip Select_bgm;
	public AudioClip Boss_bgm;
	public AudioClip Stageclear;
	public AudioClip Gameover;
	public AudioClip Endding_bgm;
	
	void Start()
	{
		// A copy kept from the scene before stops with it, so its track does not play on under
		// this one's.
		if(sm != null && sm != this)
			Destroy(sm.gameObject);
		DontDestroyOnLoad(this);
		sm = this;
	}
	
	public void AudioPlay(AudioClip ac)
	{
		// This overload leaves loop untouched, so the setting from the previous call carries over.
		// For example, a clip started right after PlayGameOver plays only once.
		audio.clip = ac;
		audio.Play();
	}
	
	public void AudioPlay(AudioClip ac,bool loop)
	{
		audio.clip = ac;
		// This overload sets loop explicitly, so it does not depend on the previous track.
		audio.loop = loop;
		audio.Play();
	}
	
	public void PlayMainMenu()
	{
		audio.clip = Main_title;
		audio.loop = true;
		audio.Play();
	}
	
	public void PlayGamePlay()
	{
		audio.clip = Play_bgm;
		audio.loop = true;
		audio.Play();
	}
	
	public void PlaySelectBgm()
	{
		audio.clip = Select_bgm;
		audio.loop = true;
		audio.Play();
	}
	
	public void PlayBoss()
	{
		audio.clip = Boss_bgm;
		audio.loop = true;
		audio.Play();
	}
	
	public void PlayStageClear()
	{
		audio.clip = Stageclear;
		audio.loop = false;
		audio.Play();
	}
	
	public void PlayGameOver()
	{
		audio.clip = Gameover;
		audio.loop = false;
		audio.Play();
	}
	
	public void EnddingBgm()
	{
		audio.clip = Endding_bgm;
		audio.loop = false;
		audio.Play();
	}
	
	public void PlayStop()
	{
		audio.Stop();
	}
}
