/*
 * Handles health, hit feedback and death for a mid-boss with no movement of its own. Triggers
 * tagged fire deal 1 damage. Player contact deals 50 and sends HitSend. BossHitDamage flashes the
 * sprite, plays a hit sound and starts smoke below half health. At zero it stops every weapon and
 * runs ExploEffect, which drops items, adds bossClearPoint and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Stage4MidBossHit : MonoBehaviour {
	
	tk2dSprite boss;
	public int[] bossEnege = new int[]{30,25,20,17,12};
	public int bossClearPoint = 50;
	
	public int bossD;
	public Transform[] Weapon;
	
	public GameObject[] DieDropItem;
	public tk2dAnimatedSprite[] SmokeaniSprite;
	private bool bossParticle;
	private bool _isdie;

	// Use this for initialization
	void Start () {
		
		boss = GetComponent<tk2dSprite>();
		
		bossD = bossEnege[FaceChange.fc.DragonAttack];
		
		for(int i = 0; i < SmokeaniSprite.Length; i++)
		{
			SmokeaniSprite[i].gameObject.active = false;
		}
		
	}
	
	IEnumerator HitBoss()
	{
		boss.color = new Color32(255,250,208,255);
		yield return new WaitForSeconds(0.5f);
		boss.color = new Color32(255,255,255,255);
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "fire")
		{
			col.gameObject.active =false;
			// After death, fire projectiles are still deactivated but no longer deal damage.
			if(!_isdie)
			{
				BossHitDamage(1);
			}
		}
		else if(col.tag == "Player")
		{
			col.SendMessage("HitSend",50);
			BossHitDamage(50);
		}
	}
	
	private void BossHitDamage(int damage)
	{
		bossD -= damage;
		StartCoroutine(HitBoss());
		
		SoundManager.sm.PlayMidBossHit();
		
		// With a starting 12 the threshold is 6, so smoke starts when health first falls to 5 or
		// lower.
		if(!bossParticle && (bossEnege[FaceChange.fc.DragonAttack] * 0.5f) > bossD)
		{
			bossParticle = true;
			for(int i = 0; i < SmokeaniSprite.Length; i++)
			{
				SmokeaniSprite[i].gameObject.active = true;
				SmokeaniSprite[i].Play(1);
				SmokeaniSprite[i].animationCompleteDelegate = HitCompleteDelegate;
			}
		}
		
		if(bossD <= 0)
		{
			_isdie = true;
			
			for(int i = 0; i < Weapon.Length; i++)
			{
				Weapon[i].SendMessage("StopFire");
			}
			StartCoroutine(ExploEffect());
		}
	}
	
	private IEnumerator ExploEffect()
	{
		for(int i = 0; i < SmokeaniSprite.Length;i++)
		{
			SoundManager.sm.PlayExplosion_big2();
			SmokeaniSprite[i].Play(3);	
			yield return new WaitForSeconds(0.4f);
			SmokeaniSprite[i].animationCompleteDelegate = ExploCompleteDelegate;
		}
		yield return new WaitForSeconds(2.5f);
		
		for(int i = 0; i < DieDropItem.Length; i++)
		{
			Instantiate(DieDropItem[i],transform.position +
			            new Vector3(Random.Range(-10,10),Random.Range(-3,3),0), Quaternion.identity);
		}
		
		UIScoreUp._scoreLabel._score += bossClearPoint;
		UIScoreUp._scoreLabel.LabelUpdate();
		
		Destroy(gameObject);
	}
	
	void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
	{
		sprite.Play(0);		
	}
	
	void ExploCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
	{
		sprite.Play(2);
		SoundManager.sm.PlayExplosion_big2();
	}
}
