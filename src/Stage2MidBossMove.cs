/*
 * Drives a flying boss that enters from the right of the camera. It drifts left while dropping
 * bombs every delayTime seconds and is repositioned whenever it strays more than 270 units from
 * the camera. Its health starts at bossEnege indexed by FaceChange.fc.DragonAttack. Player shots
 * and, for a midBoss, contact with the player reduce that health and update a UI slider and icon.
 * Below half health, smoke sprites start looping. Below zero, the weapons are stopped, the
 * explosion sequence plays, items drop, score is added and the stage may be cleared.
 */
using UnityEngine;
using System.Collections;

public class Stage2MidBossMove : MonoBehaviour {
	public enum BossType{
		midBoss, lastBoss,bone
	}
	
	public BossType bt;
	
	public enum bossState{
		apper, die,none
	}
	public  bossState bs;
	
	private tk2dSprite boss;
	
	/// <summary>
	/// Current health; it counts down from the bossEnege entry and can go negative.
	/// </summary>
	public int bossD;
	/// <summary>
	/// Indexed by FaceChange.fc.DragonAttack, so that value must be 0–4 with this default.
	/// </summary>
	public int[] bossEnege = { 30, 25, 20, 17, 12 };
	public Transform[] Weapon;
	public GameObject[] DieDropItem;
	public tk2dAnimatedSprite[] SmokeaniSprite;
	private bool bossParticle;
	public GameObject Bomb ;
	
	private float bombTime;
	public Transform bombPos; // 중간보스 폭격기
	
	public tk2dAnimatedSprite bombOpneAni;
	public AudioClip bombOpenEffectSound;
	public AudioClip stage2In;
	public AudioClip hitSound;
	public Color32 NomalColor;
	public Color32 HitColor;
	public AudioClip Boss2Propeller;
	public int _moveSpeed= 60;
	public int bossClearPoint = 50;
	
	public int delayTime = 5;
	
	public int BossStageNumber = 2;
	public GameObject sprite;
    public GameObject bossSlider;
    private UISlider bossSliderEnege;
	private UISprite bossSprite;

	
	void Start () {
		RePosition();
		boss = GetComponent<tk2dSprite>();
		// The same index is read again in each health check, so it is assumed not to change during
		// the fight.
		bossD = bossEnege[FaceChange.fc.DragonAttack];
		for(int i =0; i<SmokeaniSprite.Length;i++){
			SmokeaniSprite[i].gameObject.active = false;
		}
		bombTime = Time.time + delayTime;
		for(int i =0; i < Weapon.Length;i++){
			// Each weapon object is expected to handle Fire, as Stage2MidBossBullet does.
			Weapon[i].SendMessage("Fire");
		}
		if(Boss2Propeller != null) {						// 보스 프로펠러 소리 AudioClip.
		SoundManager2.sm2.audio.clip = Boss2Propeller;
		SoundManager2.sm2.audio.loop = true;
		SoundManager2.sm2.audio.volume = 0.5f;
		SoundManager2.sm2.audio.Play();
		}
		SoundManager2.sm2.audio.PlayOneShot(stage2In);
		// Stages above 5 skip the UI, and every later slider and icon update is guarded by the
		// same test.
		if(BossStageNumber <= 5){
			BossUISetting();
		}
	
	}
	
	void BossUISetting(){
		
		bossSlider = GameObject.FindWithTag("bosslider");
		
		sprite = GameObject.FindWithTag("bosssprite");
		bossSprite = sprite.GetComponent<UISprite>();
		bossSliderEnege = bossSlider.GetComponent<UISlider>();
		// InverseLerp gives the health fraction clamped to 0–1; for example, with a maximum of 30
		// and bossD 15, the slider shows 0.5.
		bossSliderEnege.sliderValue = Mathf.InverseLerp(0,
                                            bossEnege [FaceChange.fc.DragonAttack],
                                            bossD);
	}
	void Update () {
		
		if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play) {
			if (bs == bossState.apper) {
				transform.Translate(Time.deltaTime * Vector3.left *_moveSpeed);
				
					
								
						// Bombs only fall while the boss is alive, because this test sits inside
						// the apper check.
						if(Time.time > bombTime){
							// Counting from now, so a pause does not leave a backlog of bombs.
							bombTime = Time.time + delayTime;
							// If no bombPos is set, the bomb spawns at the boss itself without the
							// door animation.
							if(bombPos == null){
								Instantiate(Bomb, transform.position,Bomb.transform.rotation);
								}
				
								else{
					
									StartCoroutine(BombDown());
					
									}
							}
				
						}
			
			

		// This check runs in any boss state during play, so the boss is pulled back to its entry
		// point even while dying.
		if (Vector3.Distance (Camera.main.transform.position, transform.position) > 270) {
			
			RePosition ();
		}
		}
	}
	
	 /// <summary>
	 /// Plays the bomb-door clip and sound, then drops the bomb half a second later at bombPos.
	 /// </summary>
	 IEnumerator BombDown() {
					bombOpneAni.Play(1);
					SoundManager.sm.audio.PlayOneShot(bombOpenEffectSound);
					yield return new WaitForSeconds(0.5f);
					Instantiate(Bomb, bombPos.position, Bomb.transform.rotation);
				}
	
	
	
	
	/// <summary>
	/// Places the boss relative to the camera: +110 x and +40 y for a midBoss, or +150 x and +70 y
	/// otherwise, with z fixed at 1.
	/// </summary>
	void RePosition () {
	
		
		Vector3 pos = Camera.mainCamera.transform.position;
		
		if(bt == BossType.midBoss){
			
			pos.x += 110;
			pos.y += 40;
		}
		
		else{
		
		
		pos.x += 150;
		pos.y += 70;
		
		}
		pos.z = 1;
	
		
		
		transform.position = pos;
	}
	
	
	IEnumerator HitBoss() {
	if(BossStageNumber <= 5){	
		// The icon name is built from the stage number; stage 2 gives "2boss_icon(hit)".
		bossSprite.spriteName = BossStageNumber.ToString() + "boss_icon(hit)";
		}
		boss.color = HitColor;					//Hit Color 처리.
		yield return new WaitForSeconds(0.5f);
		boss.color = NomalColor;				// NomalColor
		if(BossStageNumber <= 5){
		bossSprite.spriteName = BossStageNumber.ToString() + "boss_icon(normal)";
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "fire") {
			col.gameObject.active = false;
			BossHitDamage(1);
		}
		else if(col.tag == "Player" && bt == BossType.midBoss){
			// After death, player contact still damages the boss but no longer hurts the player.
			if(bs != bossState.die){
			col.SendMessage("HitSend",50);
			}
			BossHitDamage(50);
			
		}
	}
	void BossHitDamage(int damage){
		
		bossD -= damage;	
		StartCoroutine(HitBoss());
		if(BossStageNumber <= 5){
			bossSliderEnege.sliderValue = Mathf.InverseLerp(0,
	                                            bossEnege [FaceChange.fc.DragonAttack],
	                                            bossD);
		}
	// The smoke starts once health drops below half; with a maximum of 30, that is when bossD
	// reaches 14. The flag keeps it from starting again.
	if(!bossParticle && bossEnege[FaceChange.fc.DragonAttack] * 0.5f > bossD){
			bossParticle = true;
			for(int i =0; i<SmokeaniSprite.Length;i++){
				SmokeaniSprite[i].gameObject.active = true;
				SmokeaniSprite[i].Play(1);
				SmokeaniSprite[i].animationCompleteDelegate = HitCompleteDelegate;
			}
		}
		// Death needs health below zero, so a maximum of 30 takes 31 one-point hits. The state
		// check lets the death sequence run only once.
		if(bossD< 0 && bs == bossState.apper){
			SoundManager2.sm2.AudioStop();
			bs = bossState.die;
			for(int i=0; i<Weapon.Length;i++){
				Weapon[i].SendMessage("StopFire");
			}
			StartCoroutine(ExploEffect());
		}
	}
	
	 IEnumerator ExploEffect() {
		
		for(int i = 0; i < SmokeaniSprite.Length;i++){
			SoundManager.sm.PlayExplosion_big2();
			SmokeaniSprite[i].Play(3);	
			yield return new WaitForSeconds(0.4f);
			// The delegate is set after the 0.4 s wait, so each sprite switches to the clip-2
			// explosion loop from its next completion on.
			SmokeaniSprite[i].animationCompleteDelegate = ExploCompleteDelegate;
		}
		
		yield return new WaitForSeconds(2.5f);
		for(int i =0; i<DieDropItem.Length;i++){
			// Random.Range with integers excludes the upper bound, so x offsets run from −10 to 9
			// and y offsets from −3 to 2.
			Instantiate(DieDropItem[i], transform.position+ new Vector3(Random.Range(-10,10),Random.Range(-3,3),0f), Quaternion.identity);
		}
		UIScoreUp._scoreLabel._score += bossClearPoint;
		UIScoreUp._scoreLabel.LabelUpdate();
		
		// Only a stage-2 boss ends the stage here; other stage numbers just add score and
		// disappear.
		if(BossStageNumber == 2){
			GameSceneManager.gsm._gamestate = GameSceneManager.GameState.clear;
			GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
		}
		
		Destroy(this.gameObject);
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
