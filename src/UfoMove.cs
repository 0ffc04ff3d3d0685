/*
 * Moves an enemy along dir every frame while the game state is play or dragondie. In the homing
 * state it re-aims at Target each frame. Two countdowns send "ShootL" and "Shoot" to BulletPos,
 * and the object deactivates itself when more than 200 from Target, except during dragondie.
 * OnEnable resets the state and re-aims at the player found by tag, so a reactivated object starts
 * a fresh approach.
 */
using UnityEngine;
using System.Collections;

public class UfoMove : EnemyManager
{
	/// <summary>
	/// EnemyStateChange switches to homing after a delay, and EnemyStateChangeTargetsetting
	/// switches to targetsetting, the state DirSetting reads.
	/// </summary>
	public enum enemyState{nomal,targetsetting,homing,no};
	public enemyState enemystate;
	
	private tk2dSprite sp;
	private bool x;
	private bool y;
	private bool tx;
	private bool ty;
	public GameObject BulletPos;
	public Vector3 dir = Vector3.zero;
	private Vector3 rotationdir = Vector3.zero;
	private Vector3 scaledir = new Vector3(1,1,1);
	public float enemyMoveSpeed = 10f;
	public float startShootTime = 5f;
	public float shootSecondsTiem = 5f;
	public float startHommingTime = 5f;
	public float shootHommingTime = 5f;
	
	private Transform target;
	
	void Start(){
		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play){
			if(Target == null)Debug.LogError("Target Setting!!!!!!");
			sp = GetComponent<tk2dSprite>();
			
			collider.isTrigger = true;
			
			dir = Target.position - transform.position;
			dir.Normalize();
			dir.z = 0;
			
			SoundManager.sm.PlayUfo();
		}
	}
	
	/// <summary>
	/// In nomal the given vector is used without normalising, so its length scales the speed. In
	/// targetsetting the argument is ignored and dir is aimed at Target. Other states leave dir as
	/// it is.
	/// </summary>
	public void DirSetting(Vector3 v3){
		switch(enemystate){
		case enemyState.nomal:
			dir = v3;
			dir.z = 0;
			break;
		case enemyState.targetsetting:
			dir = Target.position - transform.position;
			dir.Normalize();
			dir.z = 0;
			break;
		}
	}
	
	void Update(){
		if(GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play && GameSceneManager.gsm._gamestate != GameSceneManager.GameState.dragondie)
			return;
		if(enemystate == enemyState.homing){
			Homing();
		}
		// Each way dir is set zeroes z, so movement stays in the x-y plane.
		transform.Translate(dir*Time.deltaTime*enemyMoveSpeed,Space.World);
		BulletShoot();
		HommingShoot();
		
		if(GameSceneManager.gsm._gamestate != GameSceneManager.GameState.dragondie)
			PlayerDistan();
	}
	
	void PlayerDistan(){
		if(Vector3.Distance(Target.position,transform.position)>200){
			gameObject.SetActiveRecursively(false);
		}
	}
	
	void BulletShoot(){
		if(BulletPos == null)return;
		// The first ShootL comes after startShootTime seconds and then one every shootSecondsTiem;
		// with both at 5, shots fall at 5, 10, 15 seconds.
		startShootTime -= Time.deltaTime;
		if(startShootTime < 0){
			Shoot("ShootL");
			startShootTime = shootSecondsTiem;
		}
	}
	
	void HommingShoot(){
		if(BulletPos == null)return;
		startHommingTime -= Time.deltaTime;
		if(startHommingTime < 0){
			Shoot("Shoot");
			startHommingTime = shootHommingTime;
		}
	}
	
	void ScaleSetting(int x){
		scaledir.x = x;
			
	}
	
	void RotationSetting(int y, int z){
		rotationdir.y = y;
		rotationdir.z = z;
	}
	
	void Homing(){
		dir = Target.position - transform.position;
		dir.Normalize();
		dir.z = 0;
	}
	
	void SpriteIdSetting(int num, int rotationnumY, int rotationnumZ){
		if(sp.spriteId != num){
			sp.spriteId = num;
			collider.isTrigger = true;
		}
		RotationSetting(rotationnumY, rotationnumZ);
	}
	
	void Shoot(string methed){
		BulletPos.SendMessage(methed);
	}
	
	IEnumerator EnemyStateChange(float time){
		yield return new WaitForSeconds(time);
		enemystate = enemyState.homing;
	}
	
	void EnemyStateChangeTargetsetting(){
		enemystate = enemyState.targetsetting;
	}
	
	void OnEnable(){
		if(!collider.isTrigger)
			collider.isTrigger = true;
		
		if(sp == null)sp = GetComponent<tk2dSprite>();
		
		if(target == null)
			target = GameObject.FindWithTag("Player").transform;
		
		enemystate = enemyState.nomal;
		// This aims at the tagged player through target rather than Target, and it runs on every
		// enable, including the first one before Start.
		dir = target.position - transform.position;
		dir.Normalize();
		dir.z = 0;
	}
	
	public void EnemyStop(){
		enemystate = enemyState.nomal;
		dir = Vector3.zero;
		// Only the ShootL timer is reset here; the homing-shot timer keeps counting.
		startShootTime = shootSecondsTiem;
	}
	
}
