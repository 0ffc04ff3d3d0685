/*
 * Controls one of four rocket parts on the stage-3 boss, each identified by nr. Each frame during
 * play, it reads the shared Stage3BossMove state and starts its weapons once that state names this
 * rocket. Player shots take one point per hit. Below half health, smoke loops. Below zero, the
 * part explodes, drops items, adds score and moves Stage3BossMove to the next rocket's positioning
 * state. Rocket 1 spawns LastBoss instead.
 */
using UnityEngine;
using System.Collections;

public class Stage3BossHit : MonoBehaviour {
	public enum NumRoket{
		roket4, roket3, roket2, roket1
	}
	public NumRoket nr;
	/// <summary>
	/// This state machine is shared by all rocket parts and is advanced by RoketEx.
	/// </summary>
	public Stage3BossMove s3bm;
	
	public int bossD;
	
	
	private tk2dSprite boss;
	private bool bossParticle;
	public tk2dAnimatedSprite[] aniSprite;
	/// <summary>
	/// Indexed by FaceChange.fc.DragonAttack, as in the other bosses.
	/// </summary>
	public int[] bossEnege = { 150, 130, 110, 90,70};
	public int bossClearPoint;
	public Transform[] Weapon;
	public GameObject[] DieDorpItem;
	
	/// <summary>
	/// Once set, this latch is never cleared, so each rocket starts its weapons only once.
	/// </summary>
	private bool _isFire;
	private bool _isdie;
	
	public GameObject LastBoss;
	public AudioClip Boss3Engin;
	
	public int BossStageNumber = 6;
	public GameObject sprite;
    public GameObject bossSlider;
    private UISlider bossSliderEnege;
	private UISprite bossSprite;
	
	
	void Start () {
		boss = GetComponent<tk2dSprite>();
		bossD = bossEnege[FaceChange.fc.DragonAttack];
		for(int i =0; i<aniSprite.Length;i++){
			aniSprite[i].gameObject.active = false;
		}
		/////////////	3보스 소리
		if(Boss3Engin != null) {
			SoundManager2.sm2.audio.clip = Boss3Engin;
			SoundManager2.sm2.audio.volume = 0.5f;
			SoundManager2.sm2.audio.loop = true;
			SoundManager2.sm2.audio.Play();
		}
	}
	
	void Update () {
	  if (GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play)
		{
			return;
		}
	  // States not listed here, such as the repositioning states, do nothing in this script.
	  switch (s3bm.bs) {
		case Stage3BossMove.BossState.Roket4:
			Roket4 ();
			break;
		case Stage3BossMove.BossState.Roket3:
			Roket3 ();
			break;
		case Stage3BossMove.BossState.Roket2:
			Roket2 ();
			break;
		case Stage3BossMove.BossState.Roket1:
			Roket1 ();
			break;
		}
	}
		void WeaponFire(){
			_isFire = true;
			for(int i=0;i<Weapon.Length;i++)    
				Weapon[i].SendMessage("Fire");
		}
		void Roket1 ()
		{
			if (nr == NumRoket.roket1 && !_isFire) {
				WeaponFire();
			}
		}
		void Roket2 ()
		{
			if (nr == NumRoket.roket2 && !_isFire) {
				WeaponFire();	
			}
		}
		void Roket3 ()
		{
			if (nr == NumRoket.roket3 && !_isFire) {
				WeaponFire();
			}
			
		}
		void Roket4 ()
		{
			if (nr == NumRoket.roket4 && !_isFire) {
				WeaponFire();
			}
			
		}
		
	
	
	
	IEnumerator HitBoss() {
		boss.color = new Color32(255, 250, 208, 255);
		yield return new WaitForSeconds(0.5f);
		boss.color = new Color32(255, 255, 255, 255);
	}
	
	void BossHitDamage(int damage){
		// The _isdie guard ignores hits that arrive after death, so the explosion sequence and
		// score award happen only once.
		if (!_isdie) {
			SoundManager.sm.PlayBossHit();
			
			bossD -= damage;		
			StartCoroutine(HitBoss());
			// With 150 health, the smoke starts at 74, just below half.
			if (!bossParticle && bossD < bossEnege[FaceChange.fc.DragonAttack] * 0.5f) {
				bossParticle = true;
				for (int i = 0; i < aniSprite.Length; i++) {
					aniSprite[i].gameObject.active = true;
					aniSprite [i].Play (1);
					aniSprite [i].animationCompleteDelegate = HitCompleteDelegate;
				}
			}
			// Health must fall below zero, so 150 health takes 151 hits.
			if (bossD < 0) {
			
				if(Boss3Engin != null) {
					SoundManager2.sm2.audio.Stop();
				}
				_isdie = true;
				// Score is added at the moment of death, before the explosion plays.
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
		
		// The items drop about 2.5 s after the last 0.4 s explosion step.
		yield return new WaitForSeconds(2.5f);
		for(int i =0; i<DieDorpItem.Length;i++){
			Instantiate(DieDorpItem[i], transform.position + new Vector3(Random.Range(-10,10),Random.Range(-3,3),0f),  Quaternion.identity);
		}
		RoketEx();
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
		
		
		/// <summary>
		/// Rockets 4, 3 and 2 attach their parent's parent to the main camera and set the next
		/// rocket's repositioning state. Rocket 1 spawns the last boss where it stands.
		/// </summary>
		void RoketEx ()
		{
			switch (nr) {
			case NumRoket.roket4:
			
				transform.parent.parent = Camera.main.transform;
				s3bm.bs = Stage3BossMove.BossState.Roket3pos;
				break;
			case NumRoket.roket3:
				transform.parent.parent = Camera.main.transform;
				s3bm.bs = Stage3BossMove.BossState.Roket2pos;
				break;
			case NumRoket.roket2:
				transform.parent.parent = Camera.main.transform;
				s3bm.bs = Stage3BossMove.BossState.Roket1pos;
				break;
			case NumRoket.roket1:
			
			Instantiate(LastBoss,transform.position, LastBoss.transform.rotation);
			break;
				
			}

		}
}
