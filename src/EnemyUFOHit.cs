/*
 * Gives a UfoMove-driven enemy a hit budget set by its level and handles its collisions during
 * play. Touching the player sends (int)level × 10 damage and explodes the enemy. A "fire" collider
 * is switched off and takes DragonAttack + 1 from the budget. Every hit, lethal ones included,
 * starts the half-second tint. A spent budget leads by coin flip to an immediate explosion or to a
 * smoky slide and fall that a three-second timer ends. The explosion always plays the exploUFO
 * clip and replays the smoke before the object is switched off.
 */
using UnityEngine;
using System.Collections;

public class EnemyUFOHit : MonoBehaviour
{

    public int hitcount;
    /// <summary>
    /// Full budget; the refire sound plays only on the first hit of a level1 or higher enemy.
    /// </summary>
    private int fristhitcount;

    public EnemyLevel level = EnemyLevel.level0;

    public GameObject item;
    private tk2dSprite boss;
    /// <summary>
    /// Played by every explosion; unlike EnemyHit there is no fallback sound.
    /// </summary>
    public AudioClip exploUFO;

    public Transform smoke;
    tk2dAnimatedSprite smokeexploAni;

    Vector3 smokeFristPos = Vector3.zero;

    void Start()
    {
        if (smoke != null)
        {
            smoke.gameObject.active = false;
            smokeexploAni = smoke.GetComponent<tk2dAnimatedSprite>();
            smokeFristPos = smoke.localPosition;
        }

        boss = GetComponent<tk2dSprite>();

        // Each level gives as many hits as its enum value; level0 (1) dies on the first hit.
        switch (level)
        {
            case EnemyLevel.level0:
                hitcount = 1;
                break;
            case EnemyLevel.level1:
                hitcount = 2;
                break;
            case EnemyLevel.level2:
                hitcount = 3;
                break;
            case EnemyLevel.level3:
                hitcount = 4;
                break;
            case EnemyLevel.level4:
                hitcount = 5;
                break;
        }
        fristhitcount = hitcount;
    }

    public enum EnemyLevel
    {
        level0 = 1,
        level1 = 2,
        level2 = 3,
        level3 = 4,
        level4 = 5
    }

    void OnTriggerEnter(Collider col)
    {
        if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
        {
            if (col.tag == "Player" && (hitcount > 0))
            {

                col.SendMessage("HitSend", (int)level * 10, SendMessageOptions.DontRequireReceiver);
                BasicExplo();
            }
            else if (col.tag == "fire" && (hitcount > 0))
            {
                if (hitcount == fristhitcount && level != EnemyLevel.level0)
                    SoundManager.sm.PlayEnemy_Refire();

                col.gameObject.active = false;
                // With DragonAttack 0, each shot removes one hit, so a level3 enemy (4 hits) takes
                // four shots.
                ExploEffect(FaceChange.fc.DragonAttack + 1);
            }
        }
    }

    void ExploEffect(int damage)
    {
        hitcount -= damage;
        StartCoroutine(HitBoss());

        if (hitcount <= 0)
        {
            // Integer Random.Range excludes its upper bound, so exploType is 0 or 1.
            int exploType = Random.Range(0, 2);
            switch (exploType)
            {
                case 0:
                    BasicExplo();
                    break;

                case 1:
                    SmokLine();
                    break;
            }
        }
    }

    void SmokLine()
    {
        UfoMove ufoMove = this.gameObject.GetComponent<UfoMove>();

        Vector3 dir = ufoMove.dir;
        float speed = ufoMove.enemyMoveSpeed;
        ufoMove.EnemyStop();

        SoundManager.sm.PlayEnemy_Refire();

        // Speed is read before EnemyStop and raised by half, e.g. 2 becomes 3.
        StartCoroutine(LineMove(dir, speed * 1.5f));
    }

    /// <summary>
    /// Slides along dir.x in local space while speed drops by 0.08 and downSpeed by 0.12 per frame,
    /// so the slide stalls as the fall speeds up. The loop runs until the explosion deactivates the
    /// object.
    /// </summary>
    IEnumerator LineMove(Vector3 dir, float speed)
    {
        float amtX = dir.x;
        bool isRight = false;

        if (amtX > 0f)
        {
            if (smoke != null)
            {
                smoke.localPosition = smokeFristPos;
                smoke.localRotation = Quaternion.identity;
                smoke.gameObject.active = true;
                smokeexploAni.Play(0);
            }
            isRight = true;

        }
        else
        {
            if (smoke != null)
            {
                smoke.localPosition = smokeFristPos;
                smoke.localRotation = Quaternion.identity;
                smoke.gameObject.active = true;
                smokeexploAni.Play(0);
            }
            isRight = false;
        }

        if (smoke != null && this.transform.eulerAngles.z >= 90f)
        {
            smoke.localPosition = smokeFristPos;
            smoke.localRotation = Quaternion.identity;
        }

        StartCoroutine(FallDownExplo());

        float downSpeed = 0f;
        while (true)
        {
            transform.Translate(amtX * Time.deltaTime * speed, Time.deltaTime * downSpeed, 0);
            if (speed > 0f && isRight == true)
            {
                speed -= 0.08f;
            }
            else if (speed < 0f && isRight == true)
            {
                speed = 0f;
            }
            else if (speed > 0f && isRight == false)
            {
                speed -= 0.08f;
            }
            else if (speed < 0f && isRight == false)
            {
                // Both directions decay alike: a speed of 3 stops after about 38 frames, and any
                // negative overshoot is pinned to zero a frame later.
                speed = 0f;
            }
            downSpeed -= 0.12f;

            yield return null;
        }
    }

    IEnumerator FallDownExplo()
    {
        SoundManager.sm.Fall_Down();
        yield return new WaitForSeconds(3f);
        BasicExplo();
    }

    private void BasicExplo()
    {
        // Score rises by (int)level, e.g. 5 for level4, and the shot-down count rises by one. No
        // Explo message is sent here.
        UIScoreUp._scoreLabel._score += (int)level;
        UIScoreUp._scoreLabel.LabelUpdate();

        SoundManager.sm.audio.PlayOneShot(exploUFO);
        // The hit tint's coroutine ends with this object, so its colour is put back here.
        boss.color = new Color32(255, 255, 255, 255);
        this.gameObject.active = false;
        if (smoke != null)
        {
            if (smoke.gameObject.active == false)
            {
                smoke.gameObject.active = true;
            }
            // The smoke plays clip 4 at the enemy's spot with a randomised z component, and its
            // completion callback switches this object and its children off.
            smokeexploAni.Play(4);
            smoke.position = this.transform.position;
            smoke.transform.rotation = new Quaternion(0, 0, Random.rotation.z, smoke.transform.rotation.w);
            smokeexploAni.animationCompleteDelegate = this.HitCompleteDelegate;
        }
        if (item != null)
        {
            Instantiate(item, this.transform.position, Quaternion.identity);
        }
        GameLevelManager.gamelevel._CurrentShootDownEnemy++;
    }

    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Restores the budget and hides the smoke; position, rotation and movement are left as they
    /// are.
    /// </summary>
    public void ReSet()
    {
        if (smoke != null)
        {
            smoke.gameObject.active = false;
        }
        switch (level)
        {
            case EnemyLevel.level0:
                hitcount = 1;
                break;
            case EnemyLevel.level1:
                hitcount = 2;
                break;
            case EnemyLevel.level2:
                hitcount = 3;
                break;
            case EnemyLevel.level3:
                hitcount = 4;
                break;
            case EnemyLevel.level4:
                hitcount = 5;
                break;
        }
        fristhitcount = hitcount;
    }

    /// <summary>
    /// Tints the sprite a pale warm colour for half a second as hit feedback, then restores white.
    /// </summary>
    IEnumerator HitBoss()
    {
        boss.color = new Color32(255, 250, 208, 255);
        yield return new WaitForSeconds(0.5f);
        boss.color = new Color32(255, 255, 255, 255);

    }
}
