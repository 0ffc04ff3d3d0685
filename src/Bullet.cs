/*
 * Moves a pooled projectile each frame while the game state is play or dragondie, in one of three
 * ways chosen by _bulletState. It can fly along the fixed heading that TargetMove stores, along a
 * direction set through bulletStraight, or re-aim at Target on an interval. BulletShoot fills in
 * speed, direction, damage and state through the setter properties. Each time the object is
 * enabled, a coroutine deactivates it after _lifeTime seconds. On trigger contact it damages the
 * player through a HitSend message, may spawn Explo, and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class Bullet : EnemyManager {
	
	/// <summary>
	/// BulletSetting casts an int to this enum, so 1 is targetnomal, 2 homming, 3 straight and 4
	/// die; die has no Update case, so such a bullet stays in place.
	/// </summary>
	public enum Bulletstate 
	{
		targetnomal = 1,
		homming ,
		straight ,
		die
	}
	public Bulletstate _bulletState=Bulletstate.targetnomal;
	
	
	private int bullet_damage=10;
	
	private float _moveSpeed = 10;
	
	private Vector3 targetmove = Vector3.zero;
	
	public float _lifeTime = 10;

	public float findSettingTime =1;
	/// <summary>
	/// Countdown to a missile's next re-aim; it starts at half a second and is never reset by
	/// OnEnable.
	/// </summary>
	private float findmoveTime =0.5f;
	
	public bool _isLife;
	
	private Vector3 _bulletStraight =Vector3.zero;
	public bool ismissil =false;
	
	
	public GameObject Explo;
	
	void Start () {
	
	}
	public  Vector3 TargetMove
	{
		// Stores the unit direction from the bullet's current position to the given point, so the
		// bullet's position must be set before this.
		set{targetmove= value - transform.position;
			targetmove.Normalize();
		}
	}
	public  int Bullet_Damage
	{
		get{return bullet_damage;}
		set{bullet_damage =value;}
	}
	
	public int BulletSetting
	{
		set {_bulletState =(Bulletstate)value;}
	}
	public Vector3 bulletStraight
	{
		set{_bulletStraight =value;}
	}
	public float SpeedSetting
	{
		get{return _moveSpeed;}
		set{_moveSpeed =value;}
	}
	public float LifeTime
	{
		get{return _lifeTime;}
		set{_lifeTime =value;}
	}
	
	public  bool IsLife
	{
		get{return _isLife;}
		set{_isLife =value;}
	}
	public  bool isMissil
	{
		get{return ismissil;}
		set{ismissil =value;}
	}
	
	public bool isFollow {
		set{
			// Only true has an effect: it sends EnableMissile to this object's components.
			if(value)
			SendMessage("EnableMissile");
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if(GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.play && GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.dragondie)
			return;
		switch (_bulletState) {
		case Bulletstate.targetnomal:
			NomalBullet();
			break;
		case Bulletstate.homming:
			HommingBullet();
			break;
		case Bulletstate.straight:
			StraightBullet();
			break;
		}
		
	}
	
	
	// Each reuse from the pool restarts the lifetime; switching off stops it.
	void OnEnable()
	{
		StartCoroutine(LifeActive());
	}
	
	IEnumerator LifeActive()
	{
		yield return new WaitForSeconds(_lifeTime);
		gameObject.active =false;
		yield return null;
	}
	
	 void NomalBullet()
	{
			
		// Moves speed × deltaTime along the fixed heading; for example, speed 10 at 0.02 s per
		// frame covers 0.2 units.
		transform.Translate(targetmove* _moveSpeed * Time.deltaTime,Space.World);
	}
	
	void StraightBullet()
	{
		transform.Translate(_bulletStraight* _moveSpeed *Time.deltaTime,Space.World);
	}
	
	void HommingBullet()
	{
		// Non-missiles zero the countdown and so re-aim every frame, while missiles re-aim every
		// findSettingTime seconds. Re-aiming also requires the play state, so during dragondie the
		// last heading is kept.
		if(ismissil)
			findmoveTime-=Time.deltaTime;
		else
			findmoveTime=0;
		if(findmoveTime <=0 && GameSceneManager.gsm._gamestate ==GameSceneManager.GameState.play)
		{
			targetmove = Target.position - transform.position;
			targetmove.Normalize();
			findmoveTime = findSettingTime;

		}
		transform.Translate(targetmove*_moveSpeed *Time.deltaTime,Space.World);
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		// Player contact while the dragon is alive deals damage and removes the bullet. Missiles
		// explode on any other contact. Other bullets vanish on anything except colliders tagged
		// fire, which they pass through. Objects with children are deactivated recursively so
		// their children go too.
		if(col.tag == "Player" && FaceChange.fc._dragonsteate !=FaceChange.dragonstate.die)
		{
		SoundManager.sm.PlayPlayerHit();
		col.SendMessage("HitSend",bullet_damage,SendMessageOptions.DontRequireReceiver);
		
			if(transform.childCount >0)
			{	
				
				if(Explo!=null)
				{
					Instantiate(Explo,transform.position,transform.rotation);
				}
				gameObject.SetActiveRecursively(false);
			}
			else{
				gameObject.active=false;
			}
		}else if(col.tag == "fire" && isMissil)
			{
				Instantiate(Explo,transform.position,transform.rotation);
				gameObject.SetActiveRecursively(false);
			}else  if(ismissil)
			{
				Instantiate(Explo,transform.position,transform.rotation);
				gameObject.SetActiveRecursively(false);
			}
		else if(transform.childCount >0 && col.tag !="fire")
			{
				gameObject.SetActiveRecursively(false);
			}
		else if(col.tag !="fire"){
			gameObject.active=false;
		}
	}
}
