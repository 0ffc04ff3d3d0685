/*
 * Makes a boss weapon fire repeating bursts of yellow bullets aimed at the player. Fire starts a
 * loop that waits one second, then every shootTime seconds plays the gun sound and starts a burst.
 * Each burst takes bullets from BulletManager and sets their damage, type, speed and target. A
 * child muzzle-flash sprite is shown for each shot and hidden again when its animation ends. The
 * owning boss calls Fire and StopFire through SendMessage.
 */
using UnityEngine;
using System.Collections;


public class Stage2MidBossBullet : MonoBehaviour {

	public AudioClip gunSound;
	public int bulletSpeed = 60;
	public int bulletCount = 5;
	public int bulletType = 1;
	public float shootTime = 4.0f;
	public float shootDelayTime = 0.2f;
	
	public int damagePlayer = 50; 
	private int damage;
	/// <summary>
	/// Found as the first child in Start, so the flash sprite must be child 0 of this object.
	/// </summary>
	private tk2dAnimatedSprite bulletEffectTkAni;
	
	private bool _isfire;
	private Transform player;
	void Start () {
	bulletEffectTkAni = transform.GetChild(0).GetComponent<tk2dAnimatedSprite>();
        bulletEffectTkAni.gameObject.active = false;
	player = GameObject.FindWithTag ("Player").transform;
	// Damage is copied once here, so changing damagePlayer later has no effect on bullets.
	damage = damagePlayer;
	}
	
	void SoundEffect(){
		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play ){
			SoundManager.sm.audio.PlayOneShot(gunSound);
		}
	}
	
	void Fire(){
		_isfire = true;
		StartCoroutine(FireChildren());
	}
	void StopFire(){
		_isfire = false;
		StopCoroutine("FireChildren");
	}
	IEnumerator FireChildren(){
		yield return new WaitForSeconds(1);
		while(_isfire){
			SoundEffect();
			StartCoroutine(Bull());
			
			// Bursts overlap if bulletCount × shootDelayTime is longer than shootTime; with the
			// defaults, 5 × 0.2 = 1 s, which is well under 4 s.
			yield return new WaitForSeconds(shootTime);
		}
	}
	
	
	IEnumerator Bull(){
		for(int i =0; i<bulletCount; i++){
			// When the game is not in play, that iteration is skipped without waiting, so a pause
			// uses up the burst's shots at once.
			if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play){
				GameObject bull = BulletManager.bm.bulletT("Bullet_yellow");
				bull.transform.position = transform.position;
				Bullet sh= bull.GetComponent<Bullet>();
		
				sh.Bullet_Damage = damage;
				sh.BulletSetting = bulletType;
                sh.SpeedSetting = bulletSpeed;
				

				// Aims at where the player is when the shot is spawned, not where the player will
				// be.
				sh.TargetMove = player.position;

				bulletEffectTkAni.gameObject.active = true;
				bulletEffectTkAni.Play();
				

				// The handler is assigned again on every shot; it hides the flash once its clip
				// completes.
				bulletEffectTkAni.animationCompleteDelegate = delegate(tk2dAnimatedSprite sprite, int clipId) {
                			sprite.gameObject.active = false;
            		};
		       	yield return new WaitForSeconds(shootDelayTime);
			}
		}
		
		
	}
	
	
	
	
	
	
	
}
