/*
 * Controls a stage boss that slides in with the camera, then follows the player until its health
 * runs out. Start parents it to the camera 120 units right of the player and starts the optional
 * engine loop. For BossStageNumber up to 5 it also links the health slider and icon. Update runs
 * AppearBoss until the boss crosses the camera's centre line, then MoveUpdateBoss. At zero health,
 * ExploEffect drops items, adds score, sets the clear state and sends ClearMethed to the player's
 * parent.
 */
using UnityEngine;
using System.Collections;

public class Stage4BossMove : MonoBehaviour {

	public enum Stage4BossState
	{
		appear,
		move,
		die,
		none
	}

	public Stage4BossState _state;

	tk2dSprite boss;

	public int appearMoveSpeed = 20;
	public int moveSpeed = 50;
	/// <summary>
	/// Starting health is picked by FaceChange.fc.DragonAttack, and the same entry is the slider's
	/// full scale.
	/// </summary>
	public int[] bossEnege = new int[]{150,130,110,90,70};
	public int bossClearPoint = 300;
	
	public int bossD;
	public Transform[] Weapon;
	public AudioClip Boss45_engin;
	public int BossStageNumber = 1;
	
	public GameObject[] DieDropItem;
	public tk2dAnimatedSprite[] SmokeaniSprite;
	private bool bossParticle;
	
	private Transform player;

	private GameObject sprite;
	private GameObject bossSlider;
	private UISlider bossSliderEnege;
	private UISprite bossSprite;

	public Color32 NomalColor;
	public Color32 HitColor;
	
	// Use this for initialization
	void Start () {
		
		player = GameObject.FindWithTag("Player").transform;

		boss = GetComponent<tk2dSprite>();
		
		bossD = bossEnege[FaceChange.fc.DragonAttack];
		
		for(int i = 0; i < SmokeaniSprite.Length; i++)
		{
			SmokeaniSprite[i].gameObject.active = false;
		}

		transform.parent = Camera.main.transform;

		transform.position = new Vector3(player.position.x+120f, player.position.y - 30f,0f);

		if(Boss45_engin != null)
		{
			SoundManager2.sm2.audio.clip = Boss45_engin;
			SoundManager2.sm2.audio.volume = 0.5f;
			SoundManager2.sm2.audio.loop = true;
			SoundManager2.sm2.audio.Play();
		}
		
		if(BossStageNumber <= 5)
		{
			BossUISetting();
		}
	}
	
	private void BossUISetting()
	{
		bossSlider = GameObject.FindWithTag("bosslider");
		sprite = GameObject.FindWithTag("bosssprite");

		bossSprite = sprite.GetComponent<UISprite>();
		bossSliderEnege = bossSlider.GetComponent<UISlider>();

		// InverseLerp maps health onto 0 to 1 against the starting value, so 75 of 150 gives 0.5
		// and values outside the range clamp.
		bossSliderEnege.sliderValue = Mathf.InverseLerp(0f,bossEnege[FaceChange.fc.DragonAttack],bossD);
		
	}

	// Update is called once per frame
	void Update () {
		switch(_state)
		{
		case Stage4BossState.appear:
			AppearBoss();
			break;
		case Stage4BossState.move:
			MoveUpdateBoss();
			break;
		}
	}

	private void AppearBoss()
	{
		transform.Translate(Vector3.left *Time.deltaTime *moveSpeed);

		// Weapons start firing only when the boss passes the camera's local x of 0, at the same
		// moment it is detached from the camera.
		if(transform.localPosition.x < 0f)
		{
			transform.parent = null;
			_state = Stage4BossState.move;

			for(int i = 0; i < Weapon.Length; i ++)
			{
				Weapon[i].SendMessage("Fire");
			}
		}
	}

	private void MoveUpdateBoss()
	{
		Vector3 pos = transform.position;
		
		// A 10-unit dead zone on each side stops x jitter. Vertically the boss only climbs, when
		// the player is more than 60 units above it.
		if((player.position.x - transform.position.x) > 10)
		{	
			pos.x += Time.deltaTime *moveSpeed;
		}
		else if((player.position.x - transform.position.x) < -10)
		{ 
			pos.x -= Time.deltaTime *moveSpeed;
		}
		else
		{
			pos.x = transform.position.x;
		}
		pos.z = 1f;
		
		pos.y = transform.position.y;
		
		if((player.position.y - transform.position.y) > 60)
		pos.y += Time.deltaTime * moveSpeed;

		transform.position = pos;
	}

	IEnumerator HitBoss()
	{	
		// The icon name is built from BossStageNumber, so each stage number used needs matching
		// "(hit)" and "(normal)" sprites.
		bossSprite.spriteName = BossStageNumber.ToString()+"boss_icon(hit)";

		boss.color = HitColor;
		yield return new WaitForSeconds(0.5f);
		boss.color = NomalColor;
		bossSprite.spriteName = BossStageNumber.ToString()+"boss_icon(normal)";
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "fire")
		{
			col.gameObject.active =false;
			BossHitDamage(1);
		}
	}
	
	private void BossHitDamage(int damage)
	{
		// Further hits are ignored once health is at or below zero, so the death sequence starts
		// once.
		if(bossD > 0)
		{
			
			bossD -= damage;
			StartCoroutine(HitBoss());
			
			SoundManager.sm.PlayBossHit();
			
			bossSliderEnege.sliderValue = Mathf.InverseLerp(0f,bossEnege[FaceChange.fc.DragonAttack],bossD);
			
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
				// The engine audio is stopped only when Start played Boss45_engin.
				if(Boss45_engin != null)
				{
					SoundManager2.sm2.audio.Stop();
				}
				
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
		
		// _state stays at move, so the boss keeps following the player through the explosion until
		// the clear state is set here.
		GameSceneManager.gsm._gamestate = GameSceneManager.GameState.clear;
		GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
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
