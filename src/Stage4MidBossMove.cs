/*
 * Drives a boss through repeated passes across the player. Each state method runs its setup block
 * once, guarded by _isPosSetting: it places the object relative to the player, fixes dir toward
 * the player's position at that moment, and sets rotation, sprite and smoke. Update then moves the
 * object along dir every frame. Partway through a pass a two-missile volley fires once. Past a far
 * threshold, NextMove advances to the next enum value, cycling Left_Right, Right_Left, Left45_Up,
 * Right45_Up, Down_Top and back.
 */
using UnityEngine;
using System.Collections;
public class Stage4MidBossMove : MonoBehaviour {
	/// <summary>
	/// NextMove casts plain ints to this enum, so the order of these values sets the order of the
	/// passes.
	/// </summary>
	public enum Su_47State{
		Left_Right,
		Right_Left,
		Left45_Up,
		Right45_Up,
		Down_Top
	}
	
	public Su_47State _state = Su_47State.Right_Left;
	
	public string SideMove = "su_47(side)";
	public string _45Move = "su_47(45)";
	public string TopMove = "su_47(top)";
	
	private tk2dSprite su_image;
	private int SideMoveNum;
	private int _45MoveNum;
	private int TopMoveNum;
	
	private Vector3 dir = Vector3.zero;
	
	private Transform player;
	
	public GameObject[] LeftSideSomke;
	public GameObject[] RigthSideSomke;
	public GameObject[] TopSomke,_45LeftSomke,_45RightSomke;
	
	public int moveSpeed;
	
	private bool _isPosSetting;
	
	public tk2dSprite smoke;
	
	private bool _isbulletFire;
	
	/// <summary>
	/// Sets how many missiles each volley fires; BulletFire spaces them 0.5 seconds apart.
	/// </summary>
	private int bulletCount = 2;
	public int missileDamage = 40;
	public int missileSpeed = 60;
	private int damage;
	// Use this for initialization
	void Start () {
		su_image = GetComponent<tk2dSprite>();
		player = GameObject.FindWithTag("Player").transform;
		SideMoveNum = su_image.GetSpriteIdByName(SideMove);
		_45MoveNum = su_image.GetSpriteIdByName(_45Move);
		TopMoveNum = su_image.GetSpriteIdByName(TopMove);
		
		GameObjectAtiveOnOff(LeftSideSomke,false);
		GameObjectAtiveOnOff(RigthSideSomke,false);		
		
		GameObjectAtiveOnOff(TopSomke,false);
		GameObjectAtiveOnOff(_45LeftSomke,false);
		GameObjectAtiveOnOff(_45RightSomke,false);
		
		// The damage is copied once here, so changes to missileDamage after Start do not reach the
		// missiles.
		damage = missileDamage;
	}
	
	/// <summary>
	/// Start calls this on all five smoke arrays, so each array must be assigned.
	/// </summary>
	private void GameObjectAtiveOnOff(GameObject[] tempObject,bool _ison){
		for(int i = 0; i <tempObject.Length; i++){
			tempObject[i].active = _ison;
		}
	}
	
	private void MoveSound(){
		SoundManager.sm.PlaySuMove();
	}
	
	// Update is called once per frame
	private void Update () {
		switch(_state){
		case Su_47State.Left_Right:
			Left_Right();
			break;
		case Su_47State.Right_Left:
			Right_Left();
			break;
		case Su_47State.Left45_Up:
			Left45_Up();
			break;
		case Su_47State.Right45_Up:
			Right45_Up();
			break;
		case Su_47State.Down_Top:
			Down_Top();
			break;
		}
		// dir is normalised in PosSetting and stays fixed for the whole pass, so the object moves
		// in a straight line at moveSpeed units per second and does not track the player.
		transform.Translate(dir * Time.deltaTime * moveSpeed,Space.World);
	}
	IEnumerator BulletFire(){
		for(int i = bulletCount; i > 0; i--){
			
			// Each missile is aimed at the player's position at the moment it spawns, so the
			// second missile aims 0.5 seconds later than the first.
			GameObject missile = MissileManager.mm.bulletT("Missile_2");
			missile.transform.position = transform.position;
			
			Bullet bullet = missile.GetComponent<Bullet>();
			bullet.isMissil = true;
			bullet.isFollow = true;
			bullet.BulletSetting = 2;
			bullet.Bullet_Damage = damage;
			bullet.SpeedSetting = missileSpeed;
			bullet.TargetMove = player.position;
			yield return new WaitForSeconds(0.5f);
		}
		yield return null;
	}
	
	private void Left_Right(){
		if(!_isPosSetting){
			// The pass starts 150 to the right of the player at the same height, so dir comes out
			// as (-1,0,0) and the object moves left.
			transform.position = new Vector3(player.position.x + 150f,player.position.y, player.position.z);
			if(transform.eulerAngles.z != 0){
				transform.eulerAngles = new Vector3(0,0,0);	
			}
			
			PosSetting(1,1);
			_isPosSetting = true;
			if(su_image.spriteId != SideMoveNum){
				su_image.spriteId = SideMoveNum;
			}
			GameObjectAtiveOnOff(LeftSideSomke,true);
			MoveSound();
		}
		
		// These checks use the offset from the player. Starting at +150, the volley fires once the
		// offset drops below 100, and the pass ends once it drops below -150.
		if((transform.position.x - player.position.x) < 100f && !_isbulletFire){
			_isbulletFire = true;
			StartCoroutine(BulletFire());
		}
		
		if((transform.position.x - player.position.x) < -150f){
			NextMove(1,LeftSideSomke);
		}
	}
	
	private void Right_Left(){
		if(!_isPosSetting){
			transform.position = new Vector3(player.position.x - 150f,player.position.y, player.position.z);
			if(transform.eulerAngles.z != 0){
				transform.eulerAngles = new Vector3(0,0,0);	
			}
			
			// The smoke sprite is flipped in the setup of four of the five passes. An even number
			// of flips per cycle brings it back to its starting orientation each cycle.
			smoke.FlipX();
			
			PosSetting(-1,1);
			_isPosSetting = true;
			if(su_image.spriteId != SideMoveNum){
				su_image.spriteId = SideMoveNum;
			}
			GameObjectAtiveOnOff(RigthSideSomke,true);
			MoveSound();
		}
		
		if((transform.position.x - player.position.x) > -100f && !_isbulletFire){
			_isbulletFire = true;
			StartCoroutine(BulletFire());
		}
		
		if((transform.position.x - player.position.x) > 150f){
			NextMove(2,RigthSideSomke);
		}
	}
	
	private void Left45_Up(){
		if(!_isPosSetting){
			// The pass starts at (+150, -80) from the player. The normalised dir is then about
			// (-0.88, 0.47), a climb up and to the left.
			transform.position = new Vector3(player.position.x + 150f,player.position.y - 80, player.position.z);
			transform.eulerAngles = new Vector3(0,0,315f);
			smoke.FlipX();
			PosSetting(1,1);
			_isPosSetting = true;
			if(su_image.spriteId != _45MoveNum){
				su_image.spriteId = _45MoveNum;
			}
			GameObjectAtiveOnOff(_45LeftSomke,true);
			MoveSound();
		}
		
		if((transform.position.x - player.position.x) < 100f && !_isbulletFire){
			_isbulletFire = true;
			StartCoroutine(BulletFire());
		}
		
		if((transform.position.x - player.position.x) < -150f){
			NextMove(3,_45LeftSomke);
		}
	}
	
	private void Right45_Up(){
		if(!_isPosSetting){
			transform.position = new Vector3(player.position.x - 150f,player.position.y - 80, player.position.z);
			transform.eulerAngles = new Vector3(0,0,45);
			smoke.FlipX();
			PosSetting(-1,1);
			_isPosSetting = true;
			if(su_image.spriteId != _45MoveNum){
				su_image.spriteId = _45MoveNum;
			}
			GameObjectAtiveOnOff(_45RightSomke,true);
			MoveSound();
		}		
		if((transform.position.x - player.position.x) > -100f && !_isbulletFire){
			_isbulletFire = true;
			StartCoroutine(BulletFire());
		}
		
		if((transform.position.x - player.position.x) > 150f){
			NextMove(4,_45RightSomke);
		}
	}
	
	private void Down_Top(){
		if(!_isPosSetting){
			// The pass starts straight below the player, so dir points up. Firing and the end of
			// the pass are judged on the y offset: 50 above and 120 above.
			transform.position = new Vector3(player.position.x,player.position.y - 80, player.position.z);
			
			transform.eulerAngles = new Vector3(0,0,270);
			
			smoke.FlipX();
			
			PosSetting(1,1);
			_isPosSetting = true;
			if(su_image.spriteId != TopMoveNum){
				su_image.spriteId = TopMoveNum;
			}
			GameObjectAtiveOnOff(TopSomke,true);
			MoveSound();
		}
		
		if((transform.position.y - player.position.y) > 50f && !_isbulletFire){
			_isbulletFire = true;
			StartCoroutine(BulletFire());
		}
		
		if((transform.position.y - player.position.y) > 120f){
			NextMove(0,TopSomke);
		}
	}
	
	/// <summary>
	/// Clearing both flags lets the next state's setup block and its volley run again. The finished
	/// pass's smoke is hidden.
	/// </summary>
	private void NextMove(int NextNum, GameObject[] SmokeSetting){
		_state = (Su_47State)NextNum;
		GameObjectAtiveOnOff(SmokeSetting,false);
		_isPosSetting = false;
		_isbulletFire = false;
	}
	
	/// <summary>
	/// The sprite is flipped only when its scale differs from the sign asked for; every call passes
	/// 1 for y.
	/// </summary>
	private void PosSetting(int scaleX, int scaleY){
		dir = player.position - transform.position;
		dir.Normalize();
		if(su_image.scale.x != scaleX){
			su_image.FlipX();
		}
		if(su_image.scale.y != scaleY){
			su_image.FlipY();
		}		
	}
}
