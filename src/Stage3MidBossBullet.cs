/*
 * Fires aimed missiles on a timer. Fire and StopFire are private and are reached by message;
 * Stage3MidBossMove sends Fire to its first Weapon entry. After a one-second delay, FireChildren
 * plays gunSound and starts Bull every five seconds. Bull spawns a copy of Missail at this object
 * while the game is in play and sets up its Bullet.
 */
using UnityEngine;
using System.Collections;

public class Stage3MidBossBullet : MonoBehaviour 
{

	public int bulletSpeed = 60;
	public int bulletCount = 5;
	public int bulletType = 1;
	public int damagePlayer = 50;
	private int damage;
	
	private tk2dAnimatedSprite bulletEffectTkAni;

	public AudioClip gunSound;
	public GameObject Missail;

	private bool _isfire;

	private Transform player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").transform;
		// Damage is copied once here, so later changes to damagePlayer do not reach spawned
		// missiles.
		damage = damagePlayer;
	}
	
	private void SoundEffect()
	{
		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
		{
			SoundManager.sm.audio.PlayOneShot(gunSound);
		}
	}

	private void Fire()
	{
		_isfire = true;
		StartCoroutine(FireChildren());
	}
	
	private void StopFire()
	{
		_isfire = false;
		StopCoroutine("FireChildren");
	}

	private IEnumerator FireChildren()
	{	
		yield return new WaitForSeconds(1f);

		// _isfire is tested only when the loop wakes, so firing ends at the next five-second
		// wake-up at the latest.
		while(_isfire)
		{
			SoundEffect();
			StartCoroutine(Bull());
			yield return new WaitForSeconds(5f);
		}
	}

	IEnumerator Bull()
	{

		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
		{
			GameObject bull =  (GameObject)Instantiate(Missail);
			bull.transform.position = transform.position;
			bull.name = Missail.name;

			SoundManager.sm.PlayMissileShot();

			Bullet sh = bull.GetComponent<Bullet>();
			
			sh.Bullet_Damage = damage;
			sh.BulletSetting = bulletType;
			sh.SpeedSetting = bulletSpeed;
			sh.isMissil = true;
			// The missile gets a copy of the player's position at spawn time and does not follow
			// later movement.
			sh.TargetMove = player.position;

			yield return null;
				
		}
		yield return null;
	}

	private void CompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
	{
		sprite.gameObject.active = false;
	}

}
