/*
 * Plays sound effects as one-shots on this object's AudioSource, one public method per clip.
 * Because each call is a one-shot, sounds that overlap layer over each other rather than cut each
 * other off. Callers reach it through the static sm, and surplus copies remove themselves in
 * Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager sm;
	
	public AudioClip attack_formation;
	public AudioClip bomb_lightning;
	public AudioClip bomb_ready;
	public AudioClip bomb_shot;
	public AudioClip bonus_hit_01;
	public AudioClip bonus_hit_02;
	public AudioClip bonus_hit_03;
	public AudioClip bonus_shot;
	public AudioClip bonus_stage;
	public AudioClip bonus_stage_ready;
	public AudioClip d01_shot;
	public AudioClip d02_shot;
	public AudioClip dragon_die;
	public AudioClip dragon_die02;
	public AudioClip explosion_big1;
	public AudioClip explosion_big2;
	public AudioClip explosion_big3;
	public AudioClip explosion_big_dragon;
	public AudioClip explosion_small;
	public AudioClip explosion_small_dragon;
	public AudioClip item_eat_coin;
	public AudioClip item_eat_life;
	public AudioClip kill_the_dragon;
	public AudioClip laser_big;
	public AudioClip laser_small;
	public AudioClip lock_on_fire;
	public AudioClip machine_gun3;
	public AudioClip machine_gun5;
	public AudioClip menu_select01;
	public AudioClip menu_select_bomb_eat;
	public AudioClip missile_shot;
	public AudioClip nuclear_explosion;
	public AudioClip nuclear_ready;
	public AudioClip open_nuclear_ready;
	public AudioClip roser;
	public AudioClip ufo;
	public AudioClip su_45;
	public AudioClip bosshit;
	public AudioClip midbosshit;
	public AudioClip Warning;
	public AudioClip enemy_refire;
	public AudioClip fall_down;
	public AudioClip fireEnemy;
	public AudioClip fire_red_enemy;
	public AudioClip BonusEndding;
	
	public void PlayWarning()
	{
		// Every method here needs an AudioSource component on the same object, reached through
		// audio.
		audio.PlayOneShot(Warning);
	}
	
	void Start()
	{
		// This object is kept across loads before the duplicate check; sm keeps the first copy.
		DontDestroyOnLoad(this);
		// sm is set in Start, not Awake, so it stays null until the first copy's Start has run.
		if(sm == null)
			sm = this;
		
		SoundManager[] manager = (SoundManager[])FindObjectsOfType(typeof(SoundManager));
		
		// The copy that sm already points to survives. For example, a copy carried over from the
		// previous scene stays, and the new scene's copy destroys itself.
		if(manager.Length > 1 && sm != this)
		{
			Debug.LogWarning("Singletone Error" + name);
			Destroy(gameObject);
		}	
	}
	
	public void PlayExplosion_Small()
	{
		audio.PlayOneShot(explosion_small);
	}

	
	public void PlayItemEatCoin()
	{
		audio.PlayOneShot(item_eat_coin);
	}
	
	/// <summary>
	/// Plays the menu_select_bomb_eat clip.
	/// </summary>
	public void PlayItemEatBomb()
	{
		audio.PlayOneShot(menu_select_bomb_eat);
	}
	
	public void PlayItemEatLife()
	{
		audio.PlayOneShot(item_eat_life);
	}
	
	/// <summary>
	/// Body and player hits use the dragon explosion clips: the small one for a body hit, the big
	/// one for a player hit.
	/// </summary>
	public void PlayBodyHit()
	{
		audio.PlayOneShot(explosion_small_dragon);
	}
	
	public void PlayPlayerHit()
	{
		audio.PlayOneShot(explosion_big_dragon);
	}
	
	public void PlayMachineGun5()
	{
		audio.PlayOneShot(machine_gun5);
	}
	
	public void PlayMachineGun3()
	{
		audio.PlayOneShot(machine_gun3);
	}
	
	public void PlayFireSoundD01_Shot()
	{
		audio.PlayOneShot(d01_shot);
	}
	
	public void PlayFiresoundD02_Shot()
	{
		audio.PlayOneShot(d02_shot);
	}

	public void PlayBonus_Shot()
	{
		audio.PlayOneShot(bonus_shot);
	}
	
	public void PlayBonus_Stage()
	{
		audio.PlayOneShot(bonus_stage);
	}
	
	public void PlayBonus_StageReady()
	{
		audio.PlayOneShot(bonus_stage_ready);
	}
	
	public void PlayKillTheDragon()
	{
		audio.PlayOneShot(kill_the_dragon);
	}
	
	/// <summary>
	/// explosion_big1 and explosion_big2 are separate clips, each with its own method.
	/// </summary>
	public void Playexplosion_big1()
	{
		audio.PlayOneShot(explosion_big1);
	}
	
	public void PlayExplosion_big2()
	{
		audio.PlayOneShot(explosion_big2);
	}
	
	public void PlayRoser()
	{
		audio.PlayOneShot(roser);
	}
	
	/// <summary>
	/// nuclear_ready and open_nuclear_ready are separate clips.
	/// </summary>
	public void PlayNuclear_Ready()
	{
		audio.PlayOneShot(nuclear_ready);
	}
	
	public void PlayOpen_Nuclear_ready()
	{
		audio.PlayOneShot(open_nuclear_ready);
	}

	public void PlayBossHit()
	{
		audio.PlayOneShot(bosshit);
	}
	
	public void PlayMidBossHit()
	{
		audio.PlayOneShot(midbosshit);
	}
	
	/// <summary>
	/// Plays the su_45 clip.
	/// </summary>
	public void PlaySuMove()
	{
		audio.PlayOneShot(su_45);
	}
	
	/// <summary>
	/// Only the small laser clip has a method.
	/// </summary>
	public void PlaySmallLaser()
	{
		audio.PlayOneShot(laser_small);
	}
	
	public void PlayMissileShot()
	{
		audio.PlayOneShot(missile_shot);
	}
	
	public void PlayUfo()
	{
		audio.PlayOneShot(ufo);
	}
	
	public void PlayEnemy_Refire()
	{
		audio.PlayOneShot(enemy_refire);
	}
	
	/// <summary>
	/// Plays the fall_down clip.
	/// </summary>
	public void Fall_Down()
	{
		audio.PlayOneShot(fall_down);
	}
	
	public void PlayFireEnemy()
	{
		audio.PlayOneShot(fireEnemy);
	}
	
	public void PlayFireRedEnemy()
	{
		audio.PlayOneShot(fire_red_enemy);
	}
	
	public void PlayBonusEndding()
	{
		audio.PlayOneShot(BonusEndding);
	}
}
