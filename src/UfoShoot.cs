/*
 * ShootL takes a pooled laser from Stage5LaserManager, places it at this position with z at 0, and
 * turns it to face Target. The laser gets a straight heading opposite the parent's right and
 * damage of 10 times the parent's EnemyUFOHit level, so level 2 gives 20.
 */
using UnityEngine;
using System.Collections;

public class UfoShoot : EnemyManager
{
	EnemyUFOHit en;
	public int bulletType = 3;
	public int bulletSpeed;
	Bullet bl;
	
	private Transform player;
	// Use this for initialization
	void Start ()
	{
		en = transform.parent.GetComponent<EnemyUFOHit>();
		if(bulletType == 1){
			// The player is only looked up for bullet type 1, the one type that also receives
			// TargetMove.
			player = GameObject.FindWithTag("Player").transform;
		}
	}
	
	IEnumerator AA(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			ShootL();
		}
	}

	public void ShootL(){
		GameObject bulletgameObj = Stage5LaserManager.s5lm.Laser;
		Vector3 pos = transform.position;
		pos.z = 0;
		bulletgameObj.transform.position = pos;
		bulletgameObj.transform.LookAt(Target.position);
		
		SoundManager.sm.PlaySmallLaser();
		
		bl = bulletgameObj.GetComponent<Bullet>();
		
		bl.SpeedSetting = bulletSpeed;
		bl.bulletStraight = -transform.parent.right;
		bl.Bullet_Damage = (int)en.level * 10;
		
		bl.BulletSetting = bulletType;
		if(bulletType == 1){
			bl.TargetMove = player.position;
		}
	}
}
