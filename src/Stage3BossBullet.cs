/*
 * Fires fireballs at the player, one at a time, cycling through firing points. While the game is
 * in play, each step waits dealyTIme, takes the fireball from ThGunManamger, places it at the next
 * point and points it at the player. Fire and StopFire are sent by the boss part that owns this
 * object.
 */
using UnityEngine;
using System.Collections;

public class Stage3BossBullet : MonoBehaviour {
	public Transform[] position;
	
	public float bulletSpeed = 20;
	public int bulletType = 1;
	public float dealyTIme = 0.5f;
	
	public int demegePlayer = 50;
	private Bullet bullet;
	private int demege;
	
	public AudioClip boss3Biglaser;
	
	private Transform player;
	
	int count;
	void Start () {
		// GetComponentsInChildren includes this object's own transform, so it is one of the firing
		// points, at index 0.
		position = transform.GetComponentsInChildren<Transform>();
		player = GameObject.FindWithTag ("Player").transform;
		demege = demegePlayer;
	}
	
	private bool _isfire;
	
	void Fire(){
		_isfire = true;
		StartCoroutine("FireChildren");
	}
	void StopFire(){
		_isfire = false;
		StopCoroutine("FireChildren");
	}
	IEnumerator FireChildren(){
		while(_isfire){
			if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play ){
				yield return new WaitForSeconds(dealyTIme);
			
				GameObject f = ThGunManamger.tgm.FireBall;
				f.transform.position = position[count].position;
				bullet = f.GetComponent<Bullet>();
			
                bullet.Bullet_Damage = demege;
                bullet.BulletSetting = bulletType;
                bullet.SpeedSetting = bulletSpeed;

                    bullet.TargetMove = player.position;
					f.transform.LookAt(player.position);
					SoundManager.sm.audio.PlayOneShot(boss3Biglaser);
			
				// The index wraps back to 0 after the last point, so shots cycle through the
				// points in order.
				count++;
			
				if(count == position.Length){
					count = 0;
				}
			
			}
	// Yields one frame per pass so the loop does not spin when the game is not in play.
	yield return null;
		}
	}
}
