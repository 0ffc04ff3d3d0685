/*
 * Runs a mid-boss that shadows the player at the player's height, tilts as it moves and takes
 * damage from triggers. Start places it 200 units right of the player, sets health from bossEnege
 * and tells its first weapon to fire. Each frame, PlayerDistance moves it along x by distance
 * band. BossHitDamage starts smoke at half health and ExploEffect at zero.
 */
using UnityEngine;
using System.Collections;

public class Stage3MidBossMove : MonoBehaviour {

	public enum bossState
	{
		apper,
		die,
		none
	}

	public bossState bs;

	tk2dSprite boss;
	/// <summary>
	/// Starting health is picked by FaceChange.fc.DragonAttack, which must be a valid index (0 to 4
	/// for the default five entries).
	/// </summary>
	public int[] bossEnege = new int[]{30,25,20,17,12};
	public int bossClearPoint = 50;
	public int followSpeed = 50;
	public int bossD;
	public Transform[] Weapon;
	
	public GameObject[] DieDropItem;
	public tk2dAnimatedSprite[] SmokeaniSprite;
	private bool bossParticle;

	public GameObject player; 

	/// <summary>
	/// Tilt angle in degrees. It is kept between frames, so it carries over when the boss switches
	/// between closing in and backing off.
	/// </summary>
	private float val;
	// Use this for initialization
	void Start () {
		
		player = GameObject.FindWithTag("Player").gameObject;
		
		boss = GetComponent<tk2dSprite>();

		for(int i = 0; i < SmokeaniSprite.Length; i++)
		{
			SmokeaniSprite[i].gameObject.active = false;
		}

		Weapon[0].SendMessage("Fire");
		bossD = bossEnege[FaceChange.fc.DragonAttack];

		SoundManager2.sm2.HelGiEngin();

		transform.position = new Vector3(player.transform.position.x + 200f,player.transform.position.y,0f);
	}
	
	// Update is called once per frame
	void Update () {
			PlayerDistance();
	}

	private void PlayerDistance()
	{
		// Beyond 90 units the boss closes in along x at followSpeed times the x part of the unit
		// direction. Whatever the translate does to y and z, the assignment below replaces them
		// with the player's y and 0.
		if(Vector3.Distance(player.transform.position,transform.position) > 90f)
		{
			Vector3 destination = player.transform.position - transform.position;
			destination.Normalize();
			transform.Translate(destination.x*Time.deltaTime*followSpeed,player.transform.position.y,0f,Space.World);
			destination.x = transform.position.x;
			destination.y = player.transform.position.y;
			destination.z = 0f;
			transform.position = destination;

			val += 5f *Time.deltaTime;
			// val grows 5 degrees per second but is pinned to 5 once the angle reads between 5 and
			// 10, so the tilt holds near 5 degrees.
			if(transform.eulerAngles.z > 5f)
			{
				if(transform.eulerAngles.z < 10f)
				{
					val = 5f;
				}
			}
			transform.eulerAngles = new Vector3(0f,0f,val);
		}
		else if(Vector3.Distance(player.transform.position,transform.position) < 70f)
		{
			Vector3 destination = transform.position - player.transform.position;
			destination.Normalize();
			transform.Translate(destination.x*Time.deltaTime*followSpeed,0f,0f,Space.World);
			destination.x = transform.position.x;
			destination.y = player.transform.position.y;
			destination.z = 0f;
			transform.position = destination;
		
			val -= 5f *Time.deltaTime;
			// Negative angles read back near 360. When the angle reads between 350 and 355, val is
			// pinned to 355, a tilt of about minus 5 degrees.
			if(transform.eulerAngles.z < 355)
			{
				if(transform.eulerAngles.z > 350f)
				{
					val = 355;
				}
			}
			transform.eulerAngles = new Vector3(0f,0f,val);
		}
		else
		{
			Vector3 destination = Vector3.zero;
			destination.x = transform.position.x;
			destination.y = player.transform.position.y;
			destination.z = 0f;
			transform.position = destination;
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
			BossHitDamage(1);
		}
		else if(col.tag == "Player")
		{
			// The player is hurt only while the boss is not dying, but the boss takes 50 damage
			// either way.
			if(bs != bossState.die)
			{
				col.SendMessage("HitSend",50);
			}
			BossHitDamage(50);
		}
	}
	
	
	private void BossHitDamage(int damage)
	{
		// Hits are ignored once health is at or below zero, so the death branch runs only for the
		// hit that first reaches zero.
		if(bossD > 0)
		{
			print(bossD);
			bossD -= damage;
			StartCoroutine(HitBoss());
			
			// Smoke starts once, when health drops strictly below half. With a starting 30 the
			// threshold is 15, so it triggers at 14 but not at 15.
			if(!bossParticle && (bossEnege[FaceChange.fc.DragonAttack] * 0.5f) > bossD)
			{
				SoundManager.sm.PlayMidBossHit();
				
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
				SoundManager2.sm2.AudioStop();
				bs = bossState.die;
				for(int i = 0; i < Weapon.Length; i++)
				{
					Weapon[i].SendMessage("StopFire");
				}
				StartCoroutine(ExploEffect());
			}
		}
	}
	
	private IEnumerator ExploEffect()
	{
		// Each smoke sprite plays its burst 0.4 seconds apart, and only then swaps to the
		// explosion callback.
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
			// Random.Range with int arguments excludes the upper bound, so offsets run from -10 to
			// 9 in x and from -3 to 2 in y.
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
