/*
 * Mid-boss that slides in from the right of the camera view, then follows the player and fires
 * until destroyed. Update runs AppearUpdate until the boss reaches local x 52, which detaches it
 * from the camera and sends Fire to each weapon. After that it runs NormalUpdate, which closes in
 * while more than 80 units away. Collisions feed BossHitDamage, and at zero health ExploEffect
 * plays the explosions, drops items, adds 50 score and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Stage1MidBossMove : MonoBehaviour {
    public enum Stage1MidBossState { apper, nomal, none }
    public Stage1MidBossState state = Stage1MidBossState.apper;
    public GameObject player;
    Vector3 targetDir;
    public float followSpeed;
    public GameObject[] Weapon;
    int playerd;
    public int[] MidBossE = { 30, 25, 20, 17, 12 };
    int Midbosse;
    tk2dSprite boss;
    public GameObject[] item;
    bool bossParticle;
    public tk2dAnimatedSprite[] aniSprite;
    bool _ismidbossdie;
    public Color32 NomalColor;
    public Color32 HitColor;
	// Use this for initialization
	void Start () {
        transform.parent = Camera.mainCamera.transform;
        transform.localPosition = new Vector3(120, 3 , transform.localPosition.z);
        player = GameObject.FindWithTag("Player");
        playerd = player.GetComponent<FaceChange>().DragonDefence;
        // Health is MidBossE indexed by the player's FaceChange DragonDefence, which must be 0 to
        // 4; defence 0 gives 30.
        Midbosse =MidBossE[playerd];
        boss = GetComponent<tk2dSprite>();
        for (int i = 0; i < aniSprite.Length; i++)
        {
            aniSprite[i].gameObject.active = false;
        }
	}
    void Update()
    {
        switch (state)
        {
            case Stage1MidBossState.apper:
                AppearUpdate();
                break;
            case Stage1MidBossState.nomal:
                NormalUpdate();
                break;
        }
    }
    void NormalUpdate() {
        // Within 80 units of the player the boss holds still.
        if (Vector3.Distance(transform.position, player.transform.position) > 80)
        {
            targetDir = player.transform.position - transform.position;
            targetDir.Normalize();
            transform.Translate(targetDir * Time.deltaTime * followSpeed);
        }
    }
    void AppearUpdate() {
        transform.Translate(Time.deltaTime * -10, 0, 0);
        if (transform.localPosition.x < 52)
        {
            state = Stage1MidBossState.nomal;
            this.transform.parent = null;
            // After detaching, it keeps its world place at z 0.1.
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0.1f);
            for (int i = 0; i < Weapon.Length; i++) {
                Weapon[i].SendMessage("Fire");
            }
        }
    }
    void OnTriggerEnter(Collider col) {
        if (col.tag == "Player") {
            // Ramming costs the player 50 through HitSend and deals 50 to the boss, more than any
            // entry in MidBossE, so contact destroys it.
            col.SendMessage("HitSend",50);
            BossHitDamage(50);
        }
        else if (col.tag == "fire")
        {
            col.gameObject.active = false;
            BossHitDamage(1);
        }
    }
    IEnumerator HitBoss()
    {
        boss.color = HitColor;
        yield return new WaitForSeconds(0.5f);
        boss.color = NomalColor;
    }
    void BossHitDamage(int damage)
    {
        if (_ismidbossdie == false)
        {
            SoundManager.sm.PlayMidBossHit();
            Midbosse -= damage;
            StartCoroutine(HitBoss());
            // With 30 health the damage sprites start once health falls to 14, and _ismidbossdie
            // blocks all damage after death.
            if (!bossParticle && MidBossE[playerd] * 0.5f > Midbosse)
            {
                bossParticle = true;
                for (int i = 0; i < aniSprite.Length; i++)
                {
                    aniSprite[i].gameObject.active = true;
                    aniSprite[i].Play(1);
                    aniSprite[i].animationCompleteDelegate = HitCompleteDelegate;
                }
            }
            // Unlike the stage boss, death comes at zero, so 30 health takes 30 single hits.
            if (Midbosse <= 0)
            {
                _ismidbossdie = true;

                for (int i = 0; i < Weapon.Length; i++)
                {
                    Weapon[i].SendMessage("StopFire");
                }
                StartCoroutine(ExploEffect());
            }
        }
    }
    IEnumerator ExploEffect()
    {
        for (int i = 0; i < aniSprite.Length; i++)
        {
            // Each explosion sprite is shifted 20 units left before playing clip 3, with 0.4 s
            // between sprites.
            aniSprite[i].transform.localPosition -= new Vector3(20, 0, 0);
            aniSprite[i].Play(3);
            SoundManager.sm.Playexplosion_big1();
            yield return new WaitForSeconds(0.4f);
            aniSprite[i].animationCompleteDelegate = ExploCompleteDelegate;
        }
        yield return new WaitForSeconds(2.5f);
        for (int i = 0; i < item.Length; i++)
        {
            // Drops spread on x by -5 to 4, since integer Random.Range excludes the max.
            Instantiate(item[i], transform.position + new Vector3(Random.Range(-5,5), 0, 0), Quaternion.identity);
        }
        UIScoreUp._scoreLabel._score += 50;
        UIScoreUp._scoreLabel.LabelUpdate();
        Destroy(this.gameObject);
    }
    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        sprite.Play(0);
    }
    void ExploCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        sprite.Play(2);

        SoundManager.sm.Playexplosion_big1();
    }
}
