/*
 * Runs the stage-3 final boss. It starts its weapons and boss health UI in Start, then takes one
 * point per player shot. The slider shows the remaining health fraction, and smoke starts below
 * 70. Below zero, it stops the weapons, plays staggered explosions, drops items, adds score, sets
 * the game state to clear and sends ClearMethed to the player's parent.
 */
using UnityEngine;
using System.Collections;

public class Stage3BossLastHit : MonoBehaviour {
	
	public int bossD;
	
	
	private tk2dSprite boss;
	private bool bossParticle;
	public tk2dAnimatedSprite[] aniSprite;
	public int[] bossEnege = { 150, 130, 110, 90,70};
	public int bossClearPoint;
	public Transform[] Weapon;
	public GameObject[] DieDorpItem;
	
	private bool _isdie;
	
	public int BossStageNumber = 6;
	public GameObject sprite;
    public GameObject bossSlider;
    private UISlider bossSliderEnege;
	private UISprite bossSprite;
	void Start () {
		boss = GetComponent<tk2dSprite>();
		// Health comes from the same DragonAttack-indexed table as the rocket parts.
		bossD = bossEnege[FaceChange.fc.DragonAttack];
		for(int i =0; i<aniSprite.Length;i++){
			aniSprite[i].gameObject.active = false;
		}
		// Weapons fire at once, because this object is spawned by the last rocket only when the
		// final phase starts.
		WeaponFire();
		// The UI is set up whatever BossStageNumber is, so objects tagged "bosslider" and
		// "bosssprite" must exist.
		BossUISetting();
	}
	
	
	private void BossUISetting(){
		
		bossSlider = GameObject.FindWithTag("bosslider");
		
		sprite = GameObject.FindWithTag("bosssprite");
		bossSprite = sprite.GetComponent<UISprite>();
		bossSliderEnege = bossSlider.GetComponent<UISlider>();
		bossSliderEnege.sliderValue = Mathf.InverseLerp(0,
                                            bossEnege [FaceChange.fc.DragonAttack],
                                            bossD);
	}
	
	void Update () {
		
		if (GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play)
		{
			return;
		}
		
		
	}
		void WeaponFire(){
			for(int i=0;i<Weapon.Length;i++)    
				Weapon[i].SendMessage("Fire");
		}
		
		 IEnumerator HitBoss() {
		// With the default BossStageNumber of 6, the icon swap is skipped and only the tint
		// changes.
		if(BossStageNumber <= 5){	
		bossSprite.spriteName = BossStageNumber.ToString() + "boss_icon(hit)";
		}
		boss.color = new Color32(255, 250, 208, 255);
		yield return new WaitForSeconds(0.5f);
		boss.color = new Color32(255, 255, 255, 255);
		if(BossStageNumber <= 5){
		bossSprite.spriteName = BossStageNumber.ToString() + "boss_icon(normal)";
		}
	}
	
	void BossHitDamage(int damage){
		if (!_isdie) {
			SoundManager.sm.PlayBossHit();
			
			bossD -= damage;		
			StartCoroutine(HitBoss());
			
			// Updated on every hit. With 150 health, after 75 hits bossD is 75 and the slider
			// shows 0.5.
			bossSliderEnege.sliderValue = Mathf.InverseLerp(0,
	                                            bossEnege [FaceChange.fc.DragonAttack],
	                                            bossD);
		
			
	// A fixed threshold, not half of the maximum; with 150 health, the smoke starts at 69.
	if (!bossParticle && bossD < 70) {
				bossParticle = true;
				for (int i = 0; i < aniSprite.Length; i++) {
					aniSprite[i].gameObject.active = true;
					aniSprite [i].Play (1);
					aniSprite [i].animationCompleteDelegate = HitCompleteDelegate;
				}
			}
			
			if (bossD < 0) {
			
				_isdie = true;
				UIScoreUp._scoreLabel._score += bossClearPoint;
				UIScoreUp._scoreLabel.LabelUpdate();
				for(int i=0;i<Weapon.Length;i++)    
				Weapon[i].SendMessage("StopFire");
				
				StartCoroutine (ExploEffect ());
			}
			
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "fire") {
			col.gameObject.active = false;
			BossHitDamage(1);
		}
		
	}
	
	 IEnumerator ExploEffect() {
		
		for(int i = 0; i < aniSprite.Length;i++){
			aniSprite[i].gameObject.active = true;
			SoundManager.sm.PlayExplosion_big2();
			aniSprite[i].Play(3);	
			yield return new WaitForSeconds(0.4f);
			aniSprite[i].animationCompleteDelegate = ExploCompleteDelegate;
		}
		
		yield return null;
		
		yield return new WaitForSeconds(2.5f);
		for(int i =0; i<DieDorpItem.Length;i++){
			Instantiate(DieDorpItem[i], transform.position + new Vector3(Random.Range(-10,10),Random.Range(-3,3),0f),  Quaternion.identity);
		}
		// Setting the clear state before ClearMethed lets the other objects that check for play
		// stop acting.
		GameSceneManager.gsm._gamestate = GameSceneManager.GameState.clear;
		GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
		Destroy (this.gameObject);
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
