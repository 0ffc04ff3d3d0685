/*
 * Takes a pooled bullet, places it at this object's position, and sets its speed, direction,
 * damage from the parent's level, and type before playing a fire sound. Start must run before
 * Shoot, which reads the parent's cached hit component.
 */
using UnityEngine;
using System.Collections;

public class CobraShoot : EnemyManager {


	
	public string bulletName;
	
	EnemyCobraHit en;
	public int bulletSpeed;
	
	public int bulletType = 3;
	

	
	Bullet bl;
	
	public AudioClip RedfireEnemy;
	
	void Start()
	{
		en = transform.parent.GetComponent<EnemyCobraHit>();
	}
	
	public IEnumerator Shoot()
	{
 		GameObject bu = BulletManager.bm.bulletT(bulletName);
		
		
		if(bu.active==false) bu.active = true;
		
		Vector3 newPos = transform.position;
		newPos.z = 0;
		bu.transform.position = newPos;
		
		bl = bu.GetComponent<Bullet>();
		bl.SpeedSetting = bulletSpeed;
		
		bl.bulletStraight = -transform.parent.right;
		
		// Damage is ten per parent level, so level 3 gives 30.
		bl.Bullet_Damage = (int)en.level * 10;
		
		bl.BulletSetting = bulletType;
		
		// Only types 1 and 2 are given the target's current position.
		if(bulletType == 1 || bulletType == 2)
		{
			bl.TargetMove = Target.position;
		}
		
		if(RedfireEnemy != null)
		{
			SoundManager.sm.audio.PlayOneShot(RedfireEnemy);	
		}
		else
		{
			SoundManager.sm.PlayFireEnemy();	
		}
		
		yield return null;
	}
}
