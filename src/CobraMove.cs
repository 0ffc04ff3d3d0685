/*
 * Drives an enemy that flies at a heading toward Target, or re-aims every frame while in the
 * homing state, and shows one of three sprites plus a yaw flip that match the heading. The heading
 * is set in OnEnable and again in Start. Update runs only in the play or dragondie state. It moves
 * the enemy, fires through ShootPos on a countdown, and, outside dragondie, deactivates the enemy
 * once it is more than 200 units from Target. EnemyStop halts it, and EnemyStateChange switches on
 * homing after a delay.
 */
using UnityEngine;
using System.Collections;


public class CobraMove : EnemyManager {
	
	public enum enemyState{
		nomal,
		targetsetting,
		homing ,
		no
		
	}
	public enemyState enemystate;
	
	
	public string _sideName;
	public string _45Name;
	public string _topName;
	
	int _side;
	int _top;
	int _45;
	
	tk2dSprite sp;
	
	public Vector3 dir = Vector3.zero;
	Vector3 rotationdir = Vector3.zero;
	Vector3 scaledir = new Vector3(1,1,1);

	public float enemyMoveSpeed =10;
		
	public GameObject ShootPos;
	public float startShootTime =5;
	public float shootSecondsTiem = 5;
	
	bool x ,y ,tx, ty;
	
	Transform target;
	
	public GameObject exploFokker;
	// Use this for initialization
	
	void Start () {
		if(Target == null)
		{
			Destroy(gameObject);
			Debug.LogError("Target Setting!!!!!!");
			return;
		}
		
		sp = GetComponent<tk2dSprite>();
		_side = sp.GetSpriteIdByName(_sideName);
		_45 =sp.GetSpriteIdByName(_45Name);
		_top=sp.GetSpriteIdByName(_topName);
		
		collider.isTrigger = true;
	
		dir = Target.position- transform.position;
		dir.Normalize();
		dir.z=0;
		
		
		SpriteChange();
		
		
	}
	public  void DirSetting()
	{
		// Snaps the heading to a few slopes. For example, (0.3, -0.95) becomes (0, -0.5) and
		// normalizes to (0, -1), while (0.6, 0.8) becomes (0.6, 0.5), about (0.77, 0.64). A y of 0
		// or exactly -0.4 takes the 0.2 branch.
		if(dir.x <0.4f && dir.x >-0.4f )
			dir.x = 0;
		
		if(dir.y < -0.4)
			dir.y = -0.5f;
		else if(dir.y >0.4)
			dir.y = 0.5f;
		
		else if(dir.y >-0.4f && dir.y <0)
			dir.y = -0.2f;
		else if(dir.y < 0.4)
			dir.y = 0.2f;
		
		dir.Normalize();
		dir.z=0;
			
	}
		
	// Update is called once per frame
	void Update () {
			if(GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.play && GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.dragondie)
			return;
			
		if( enemystate ==enemyState.homing)
		{
			Homing();
		}
		transform.Translate(dir* Time.deltaTime * enemyMoveSpeed, Space.World);
		
		// With the defaults, the first shot comes 5 s after spawn and then one follows every 5 s.
		startShootTime -= Time.deltaTime;
		
		if(startShootTime <0f)
		{
			Shoot();
			startShootTime = shootSecondsTiem;
		}
		// The distance cull is skipped during dragondie, so enemies stay while that state lasts.
		if(GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.dragondie)
		PlayerDistan();
	}
	
	void PlayerDistan()
	{
		if(Vector3.Distance(Target.position , transform.position) >200f)
			gameObject.SetActiveRecursively(false);
	}
	
	void ScaleSetting(int x)
	{
		scaledir.x =x;	
	}
	
	void  RotationSetting(int y , int z)
	{
		rotationdir.y = y;
		rotationdir.z = z;
	}
	void Homing()
	{
			dir = Target.position- transform.position;
			dir.Normalize();
			SpriteChange();
	}
	
	void SpriteIdSetting(int num ,int rotationnumY ,int rotationnumZ)
	{
		// Writes the sprite id only when it changes; the rotation is recorded on every call.
		if(sp.spriteId != num)
		{
		sp.spriteId = num;
		collider.isTrigger=true;
		
		}
		RotationSetting(rotationnumY , rotationnumZ);
	}
	
	
	void SpriteChange()
	{
		// Flags the heading components that lie beyond ±0.4. For example, (0.7, 0.7) sets x and y,
		// which selects the 45 sprite with Y rotation 180, mirroring it for rightward headings. If
		// no case matches, such as for a zero heading, the previous sprite and rotation remain.
		x = dir.x >0.4;
		y = dir.y >0.4;
		tx = dir.x <-0.4;
		ty = dir.y <-0.4;
		
		if(x==true && y ==true && tx ==false && ty ==false)
		{ SpriteIdSetting(_45,180,0);}
		else if(x==true && y ==false && tx ==false &&ty ==false)
		{ SpriteIdSetting(_side,180,0);}
		else if(y ==true && x ==false &&tx ==false && ty ==false)
		{SpriteIdSetting(_top,0 ,0);}
		else if(y ==true && tx==true && x ==false &&ty ==false)
		{ SpriteIdSetting(_45,0 ,0);}
		else if(tx ==true && ty==false && x ==false && y ==false)
		{ SpriteIdSetting(_side,0 ,0);}
		else if(tx ==true && ty==true && x ==false && y ==false)
		{ SpriteIdSetting(_45,0 ,0);}
		else if(ty ==true && tx==false && x==false && y ==false)
		{SpriteIdSetting(_top,0 ,0);}
		else if(ty ==true && x==true && tx ==false && y ==false)
		{ SpriteIdSetting(_45,-180 ,0);}
		
		transform.localEulerAngles = rotationdir;
	}
	
	
	
	public void EnemyStop()
	{
		enemystate =enemyState.nomal;
		// A zero heading stops movement, and resetting the countdown delays the next shot by a
		// full interval.
		dir = Vector3.zero;
		startShootTime = shootSecondsTiem;
	}
	
	void Shoot()
	{
		ShootPos.SendMessage("Shoot");
	}
	
	public void Explo()
	{
		if(exploFokker !=null)
		{
			exploFokker.active=false;
		}
	}
	
	
	tk2dAnimatedSprite Tk2dComponent(GameObject temp)
	{
		return temp.GetComponent<tk2dAnimatedSprite>();
	}
	
	void HitCompleteDelegate(tk2dAnimatedSprite sprite , int clipId)
	{
	// Matches tk2d's animation-complete callback shape and destroys the object whose animation
	// finished.
	Destroy(sprite.gameObject);
	}
	
	IEnumerator EnemyStateChange(float time)
	{
		yield return new WaitForSeconds(time);
			enemystate = enemyState.homing;
	}
	
	void EnemyStateChangeTargetsetting()
	{
		enemystate	= enemyState.targetsetting;
	}
	
	void OnEnable()
	{
		// OnEnable runs before Start, so on first activation sp is fetched here and the heading
		// uses the player found by tag; Start then recomputes the heading from Target.
		if(!collider.isTrigger)
			collider.isTrigger= true;
		if(sp==null)
			sp = GetComponent<tk2dSprite>();
		
		if(target==null)
			target = GameObject.FindWithTag("Player").transform;
		
		
		enemystate = enemyState.nomal;
		
		dir = target.position- transform.position;
		dir.Normalize();
		SpriteChange();
		
		dir.z=0;
		
	}
}
