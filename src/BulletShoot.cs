/*
 * Fires one pooled bullet from this point. It fetches the bullet by bulletName, places it at this
 * position with z set to 0, and sets its speed, its straight direction opposite the parent's right
 * axis, its damage and its state. Damage is the parent EnemyHit level × 10, so level 3 gives 30.
 */
using UnityEngine;
using System.Collections;


public class BulletShoot : EnemyManager {
	
	public string bulletName;
	
	EnemyHit en;
	public int bulletSpeed;
	public int bulletType = 3;
	Bullet bl;
	
	public AudioClip RedfireEnemy;
	
	void Start () {
		
		en =transform.parent.GetComponent<EnemyHit>();
	}
	
	IEnumerator AA()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(Shoot());
		}
	}
	public IEnumerator Shoot()
	{
		
		GameObject bu = BulletManager.bm.bulletT(bulletName);
		
		if(!bu.active)
			bu.active = true;
		
		Vector3  newPos = transform.position;
		newPos.z=0;
				
		bu.transform.position = newPos;
		
		bl= bu.GetComponent<Bullet>();
		
		bl.SpeedSetting = bulletSpeed;
		bl.bulletStraight = -transform.parent.right;
		bl.Bullet_Damage = (int)en.level * 10;
		bl.BulletSetting = bulletType;
		
		// Aiming comes after placement because TargetMove measures from the bullet's current
		// position.
		if(bulletType==1 || bulletType ==2)
		bl.TargetMove = Target.position;
		if(RedfireEnemy != null)
			SoundManager.sm.audio.PlayOneShot(RedfireEnemy);
		else
			SoundManager.sm.PlayFireEnemy();
		yield return null;
	}
	
}
