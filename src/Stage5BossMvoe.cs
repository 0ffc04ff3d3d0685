/*
 * Runs a boss that slides left while in apper and is moved back in front of the camera whenever it
 * strays more than 270 from Target. Each "fire" trigger costs one point of bossD, which starts at
 * bossEnege[FaceChange.fc.DragonAttack]. A hit tints the sprite, updates the health slider, and
 * starts smoke below half health. Dropping below zero stops the weapons and runs ExploEffect,
 * which drops items, adds score, may set the clear state, and destroys the boss.
 */
using UnityEngine;
using System.Collections;

public class Stage5BossMvoe : EnemyManager
{
	public enum bossState {apper,die,none}
	public bossState bs;
	
	private tk2dSprite boss;
	
	public int _moveSpeed = 60;
	/// <summary>
	/// Five entries, so FaceChange.fc.DragonAttack must lie between 0 and 4 wherever it indexes
	/// this array.
	/// </summary>
	public int[] bossEnege = new int[5]{30,25,20,17,12};
	public int bossD;
	public int bossClearPoint = 50;
	public int BossStageNumber = 2;
	public Transform[] Weapon;
	public GameObject[] DieDropItem;
	public tk2dAnimatedSprite[] SmokeaniSprite;
	private bool bossParticle;
	public Color32 NomalColor;
	public Color32 HitColor;
	public AudioClip Boss45_engin;
	
	private GameObject sprite;
	private GameObject bossSlider;
	private UISlider bossSliderEnege;
	private UISprite bossSprite;
	// Use this for initialization
	void Start ()
	{
		RePosition();
		boss = GetComponent<tk2dSprite>();
		bossD = bossEnege[FaceChange.fc.DragonAttack];
		
		for(int i = 0; i < SmokeaniSprite.Length; i ++){
			SmokeaniSprite[i].gameObject.active = false;
		}
		
		for(int i = 0; i < Weapon.Length; i ++){
			Weapon[i].SendMessage("Fire");
		}
		
		if(Boss45_engin != null){
			SoundManager2.sm2.audio.clip = Boss45_engin;
			SoundManager2.sm2.audio.volume = 0.5f;
			SoundManager2.sm2.audio.loop = true;
			SoundManager2.sm2.audio.Play();
		}
		
		// bossSprite and bossSliderEnege are only found here, so HitBoss and BossHitDamage repeat
		// this stage test before they use them.
		if(BossStageNumber <= 5)
			BossUISetting();
	}
	
	private void BossUISetting(){
		bossSlider = GameObject.FindWithTag("bosslider");
		sprite = GameObject.FindWithTag("bosssprite");
		bossSprite = sprite.GetComponent<UISprite>();
		bossSliderEnege = bossSlider.GetComponent<UISlider>();		
		// InverseLerp gives the fraction of health left, clamped to 0 to 1: with a maximum of 30
		// and bossD at 15 the slider shows 0.5.
		bossSliderEnege.sliderValue = Mathf.InverseLerp(0, bossEnege[FaceChange.fc.DragonAttack],bossD);
	}
	
	// Update is called once per frame
	void Update (){
		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play){
			if(bs == bossState.apper)transform.Translate(Time.deltaTime*Vector3.left * _moveSpeed);
			
			if(Vector3.Distance(Target.position,transform.position)> 270)
				RePosition();
		}		
	}
	
	void RePosition(){
		Vector3 _pos = Camera.mainCamera.transform.position;
		// RePosition places the boss 150 right of and 40 below the camera, with z at 1.
		_pos.x += 150;
		_pos.y -= 40;
		_pos.z = 1;
		transform.position = _pos;
	}
	
	IEnumerator HitBoss(){
		if(BossStageNumber <= 5)
			bossSprite.spriteName = BossStageNumber.ToString()+"boss_icon(hit)";
		boss.color = HitColor;
		yield return new WaitForSeconds(0.5f);
		boss.color = NomalColor;
		if(BossStageNumber <= 5)
			bossSprite.spriteName = BossStageNumber.ToString()+"boss_icon(normal)";
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "fire"){			
			col.gameObject.active = false;
			BossHitDamage(1);
		}
	}
	
	void BossHitDamage(int damage){
		bossD -= damage;
		StartCoroutine(HitBoss());
		if(BossStageNumber <= 5)
			bossSliderEnege.sliderValue = Mathf.InverseLerp(0, bossEnege[FaceChange.fc.DragonAttack],bossD);
		
		// With a maximum of 30, the smoke starts once bossD falls below 15, that is on the 16th
		// hit. bossParticle keeps it from starting again.
		if(!bossParticle && bossEnege[FaceChange.fc.DragonAttack] * 0.5f > bossD){
			bossParticle = true;
			
			for(int i = 0; i < SmokeaniSprite.Length; i ++){
				SmokeaniSprite[i].gameObject.active = true;
				SmokeaniSprite[i].Play(1);
				// When clip 1 ends, HitCompleteDelegate switches each smoke sprite to clip 0.
				SmokeaniSprite[i].animationCompleteDelegate = HitCompleteDelegate;
			}
		}
		
		// The test is below zero, so a boss with 30 energy dies on the 31st hit. The bs check
		// keeps the death sequence from starting twice.
		if(bossD<0 && bs == bossState.apper){	
			SoundManager2.sm2.AudioStop();
			bs = bossState.die;
			
			for(int i = 0; i < Weapon.Length; i ++){
				Weapon[i].SendMessage("StopFire");
			}
			StartCoroutine(ExploEffect());
		}
	}
	
	IEnumerator ExploEffect(){
		for(int i=0;i < SmokeaniSprite.Length; i++){
			SoundManager.sm.PlayExplosion_big2();
			SmokeaniSprite[i].Play(3);
			yield return new WaitForSeconds(0.4f);
			// The delegate is set after the 0.4 second wait, so once each explosion clip finishes
			// it moves on to clip 2 with another blast sound.
			SmokeaniSprite[i].animationCompleteDelegate = ExploCompleteDelegate;
		}
		
		yield return new WaitForSeconds(2.5f);
		
		for(int i=0;i < DieDropItem.Length; i ++)
			Instantiate(DieDropItem[i],transform.position + new Vector3(Random.Range(-10,10),Random.Range(-3,3),0), Quaternion.identity);
		
		UIScoreUp._scoreLabel._score += bossClearPoint;
		UIScoreUp._scoreLabel.LabelUpdate();
		
		// When the player is in dragondie, the stage waits a further 2.5 seconds and then until
		// the dying ends, and clears only if play has resumed.
		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.dragondie){
			yield return new WaitForSeconds(2.5f);
			while(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.dragondie)
				yield return null;
			// The stage is cleared only if play has resumed; in any other state the boss is still
			// destroyed without a clear.
			if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play){
				GameSceneManager.gsm._gamestate = GameSceneManager.GameState.clear;
				GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
			}
		}else{
			if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play){
				GameSceneManager.gsm._gamestate = GameSceneManager.GameState.clear;
				GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
			}
		}
		Destroy(gameObject);
	}
	
	void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId){
		sprite.Play(0);
	}
	
	void ExploCompleteDelegate(tk2dAnimatedSprite sprite, int clipId){
		sprite.Play(2);
		SoundManager.sm.PlayExplosion_big2();
	}
}
