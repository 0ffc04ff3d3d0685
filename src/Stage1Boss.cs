/*
 * Stage boss that enters from the right side of the camera view, fires its weapons, takes hits and
 * ends the stage. Update runs Appear until the boss slides left of the camera's x, then Nomal
 * sends Fire once to every weapon and parks the state at none. Hits from fire-tagged objects go
 * through BossHitDamage. It lowers health, updates the UI slider and icon, and starts damage
 * effects below half health. On death it stops the weapons and runs ExploEffect, which drops items
 * and moves the game to clear.
 */
using UnityEngine;
using System.Collections;

public class Stage1Boss : MonoBehaviour {
    public enum bossState { appear,hit, nomal, die ,none}
    public bossState bs = bossState.appear;
    int bossD;
    public int[] bossEnege = { 150, 130, 110, 90, 70 };
    tk2dSprite boss;
    public tk2dAnimatedSprite[] aniSprite;
    bool bossParticle  =false;
    public Transform[] Weapon;
    public GameObject[] DieDorpItem;
    public Color32 NomalColor;
    public Color32 HitColor;

    public int bossClearPoint = 300;
    public int BossStageNumber = 1;
    public GameObject sprite;
    public GameObject bossSlider;
    UISlider bossSliderEnege;
    UISprite bossSprite;

	void Start () {
        // While parented to the main camera the boss moves with it; it starts 200 units right of
        // the camera.
        transform.parent = Camera.mainCamera.transform;
        transform.localPosition= new Vector3(200, 36, transform.localPosition.z);
        boss = GetComponent<tk2dSprite>();
        // Health comes from bossEnege indexed by FaceChange.fc.DragonAttack, which must lie
        // between 0 and 4; attack 0 gives 150.
        bossD =bossEnege[FaceChange.fc.DragonAttack];
        for (int i = 0; i < aniSprite.Length; i++)
        {
            aniSprite[i].gameObject.active = false;
        }
        // Only when BossStageNumber is 5 or less are the tagged slider and icon looked up;
        // otherwise those fields stay null.
        if(BossStageNumber<=5)
        BossUISetting();
        
	}
    private void BossUISetting()
    {
        bossSlider = GameObject.FindWithTag("bosslider");
        sprite = GameObject.FindWithTag("bosssprite");
        bossSprite = sprite.GetComponent<UISprite>();
        bossSliderEnege = bossSlider.GetComponent<UISlider>();
        // InverseLerp maps health onto 0 to 1, so 75 of 150 shows 0.5.
        bossSliderEnege.sliderValue = Mathf.InverseLerp(0, bossEnege[FaceChange.fc.DragonAttack], bossD);
    }
	// Update is called once per frame
	void Update () {
	    switch(bs){
                case bossState.appear:
                Appear();
                break;
                case bossState.nomal:
                Nomal();
                break;
                case bossState.hit:
                break;
                case bossState.die:
                break;
                case bossState.none:
                break;
    }
	}
    private void Nomal() {
        for (int i = 0; i < Weapon.Length; i++) {
            Weapon[i].SendMessage("Fire");
        }
        bs = bossState.none;
    }
    private void Appear() {
         transform.Translate(Time.deltaTime * -30, 0, 0);
         if (transform.localPosition.x < 0)
         {
            bs = bossState.nomal;
            this.transform.parent = null;
            // Once detached from the camera the boss stays fixed in the world at z 1.
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 1);
         }
    }
    IEnumerator HitBoss() {
        if(BossStageNumber<=5)
        bossSprite.spriteName = BossStageNumber.ToString()+"boss_icon(hit)";
        boss.color = HitColor;
        yield return new WaitForSeconds(0.5f);
        boss.color = NomalColor;
        if (BossStageNumber <= 5)
            bossSprite.spriteName = BossStageNumber.ToString() + "boss_icon(normal)";
    }
    void BossHitDamage(int damage)
    {
        if (bs != bossState.die)
        {
            SoundManager.sm.PlayBossHit();
            bossD -= damage;
            StartCoroutine(HitBoss());
            if (bossSliderEnege != null)
                bossSliderEnege.sliderValue = Mathf.InverseLerp(0, bossEnege[FaceChange.fc.DragonAttack], bossD);
            // bossParticle keeps the damage sprites from restarting. With 150 max health they
            // start when health drops below 75, playing clip 1 and then clip 0 through
            // HitCompleteDelegate.
            if (!bossParticle && bossD < bossEnege[FaceChange.fc.DragonAttack] * 0.5f)
            {
                bossParticle = true;
                for (int i = 0; i < aniSprite.Length; i++)
                {
                    aniSprite[i].gameObject.active = true;
                    aniSprite[i].Play(1);
                    aniSprite[i].animationCompleteDelegate = HitCompleteDelegate;
                }
            }
            // Death needs health below zero, so 150 health takes 151 single-point hits; the die
            // state then blocks further damage.
            if (bossD < 0)
            {
                bs = bossState.die;
                UIScoreUp._scoreLabel._score += bossClearPoint;
                UIScoreUp._scoreLabel.LabelUpdate();
                for (int i = 0; i < Weapon.Length; i++)
                {
                    Weapon[i].SendMessage("StopFire");
                }
                StartCoroutine(ExploEffect());
            }
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "fire")
        {
            col.gameObject.active = false;
            BossHitDamage(1);
            
        }
    }
    IEnumerator ExploEffect()
    {
        for (int i = 0; i < aniSprite.Length; i++)
        {
            SoundManager.sm.PlayExplosion_big2();
            aniSprite[i].Play(3);
            yield return new WaitForSeconds(0.4f);
            // Each sprite starts its explosion clip 0.4 s after the previous one;
            // ExploCompleteDelegate then switches it to clip 2 with another blast sound.
            aniSprite[i].animationCompleteDelegate = ExploCompleteDelegate;
        }
        yield return null;
        yield return new WaitForSeconds(2.5f);
        for (int i = 0; i < DieDorpItem.Length; i++)
        {
            // Integer Random.Range excludes the max, so drops land within -10 to 9 on x and -3 to
            // 2 on y of the boss.
            Instantiate(DieDorpItem[i], transform.position + new Vector3(Random.Range(-10, 10), Random.Range(-3, 3), 0), Quaternion.identity);
        }
        // If the player is dying, this waits another 2.5 s and then until the dying ends, and
        // clears only if play has resumed. Clear is only ever sent from play.
        if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.dragondie)
        {
            yield return new WaitForSeconds(2.5f);
            while (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.dragondie)
                yield return null;
            if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
            {
                GameSceneManager.gsm._gamestate = GameSceneManager.GameState.clear;
                GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
            }
        }
        else if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
        {
            GameSceneManager.gsm._gamestate =  GameSceneManager.GameState.clear;
            GameObject.FindWithTag("Player").transform.parent.SendMessage("ClearMethed");
        }
        Destroy(this.gameObject);
    }
    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        sprite.Play(0);
    }
    void ExploCompleteDelegate(tk2dAnimatedSprite sprite, int clipId) {
        sprite.Play(2);

        SoundManager.sm.PlayExplosion_big2();
    }
    
}
