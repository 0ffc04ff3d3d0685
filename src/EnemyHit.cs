/*
 * Gives a Stage1Enemy-driven enemy a hit budget set by its level and handles its collisions during
 * play. Touching the player sends (int)level × 10 damage to the player and explodes the enemy. A
 * "fire" collider is switched off and takes DragonAttack + 1 from the budget, tinting the sprite
 * while hits remain. A spent budget leads, by coin flip, either to an immediate explosion or to a
 * smoky slide and fall ended by a three-second timer. The explosion spawns the Explo prefab and
 * switches the whole object off at once.
 */
using UnityEngine;
using System.Collections;

public class EnemyHit : MonoBehaviour
{

    public int hitcount;
    /// <summary>
    /// Full budget; only the first hit on a level1 or higher enemy plays the refire sound.
    /// </summary>
    private int fristhitcount;

    public EnemyLevel level = EnemyLevel.level0;

    public GameObject item;
    private tk2dSprite boss;
    /// <summary>
    /// Optional death clip; when unset, BasicExplo uses the shared small-explosion sound.
    /// </summary>
    public AudioClip exploUFO;

    public Transform smoke;
    tk2dAnimatedSprite smokeexploAni;

    /// <summary>
    /// Spawned at every death; BasicExplo instantiates it without a check, so it must be assigned.
    /// </summary>
    public GameObject Explo;

    Vector3 smokeFristPos = Vector3.zero;

    void Start()
    {
        if (smoke != null)
        {
            smoke.gameObject.active = false;
            smokeexploAni = smoke.GetComponent<tk2dAnimatedSprite>();
            smokeFristPos = smoke.localPosition;
        }
        if (boss == null)
        {
            boss = GetComponent<tk2dSprite>();
        }

        // Each level gives as many hits as its enum value; level4 (5) needs five 1-damage hits.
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
                // Damage is DragonAttack + 1: with DragonAttack 1, a level1 enemy (2 hits) dies on
                // one shot.
                ExploEffect(FaceChange.fc.DragonAttack + 1);
            }
        }
    }

    void ExploEffect(int damage)
    {
        hitcount -= damage;

        if (hitcount > 0)
        {
            StartCoroutine(HitBoss());
        }

        if (hitcount <= 0)
        {
            // Integer Random.Range excludes its upper bound, so exploType is 0 or 1 here.
            int exploType = Random.Range(0, 2);
            switch (exploType)
            {
                case 0:
                    BasicExplo();
                    break;

                case 1:
                    SmokLine();
                    break;

                case 2:
                    Ting();
                    break;
            }
        }
    }

    /// <summary>
    /// Unlike SmokLine, this disables Stage1Enemy outright rather than calling EnemyStop.
    /// </summary>
    void Ting()
    {
        // fall down
        Stage1Enemy moveRotScript = this.gameObject.GetComponent<Stage1Enemy>();

        Vector3 dir = moveRotScript.dir;
        float speed = moveRotScript.enemyMoveSpeed;
        moveRotScript.enabled = false;
        StartCoroutine(TingPlane(dir, speed));
    }

    /// <summary>
    /// Makes both direction components zero or negative, e.g. (0.6, 0.8) becomes (-0.6, -0.8), then
    /// spins at 400 degrees per second while moving at triple speed. Translate works in local
    /// space, so the spin curls the path. The loop ends only when FallDownExplo's explosion
    /// deactivates the object.
    /// </summary>
    IEnumerator TingPlane(Vector3 dir, float speed)
    {
        float amtX = dir.x;
        float amtY = dir.y;

        if (amtX > 0f)
        {
            amtX *= -1f;
        }
        if (amtY > 0f)
        {
            amtY *= -1f;
        }

        StartCoroutine(FallDownExplo());

        while (true)
        {
            transform.Rotate(0f, 0f, Time.deltaTime * 400f);
            transform.Translate(amtX * Time.deltaTime * speed * 3f, amtY * Time.deltaTime * speed * 3f, 0);
            yield return null;
        }
    }

    void SmokLine()
    {
        Stage1Enemy moveRotScript = this.gameObject.GetComponent<Stage1Enemy>();
        Vector3 dir = moveRotScript.dir;
        float speed = moveRotScript.enemyMoveSpeed;
        moveRotScript.EnemyStop();

        SoundManager.sm.PlayEnemy_Refire();

        // Speed is read before EnemyStop and raised by half, e.g. 2 becomes 3.
        StartCoroutine(LineMove(dir, speed * 1.5f));
    }

    /// <summary>
    /// Slides along dir.x in local space while speed drops by 0.08 and downSpeed by 0.12 per frame,
    /// so the slide stalls as the fall speeds up. The loop runs until the object is deactivated.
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
        // Score rises by (int)level, e.g. 2 for level1, and the shot-down count rises by one.
        UIScoreUp._scoreLabel._score += (int)level;
        UIScoreUp._scoreLabel.LabelUpdate();

        if (exploUFO == null)
        {
            SoundManager.sm.PlayExplosion_Small();

        }
        else
        {
            SoundManager.sm.audio.PlayOneShot(exploUFO);
        }
        SendMessage("Explo");
        this.gameObject.active = false;

        // The rotation reads the smoke child, or this object when it has none.
        Instantiate(Explo, this.transform.position,new Quaternion(0, 0, Random.rotation.z, (smoke != null ? smoke : transform).rotation.w));

        if (item != null)
        {
            Instantiate(item, this.transform.position, Quaternion.identity);
        }

        GameLevelManager.gamelevel._CurrentShootDownEnemy++;
        // The object and its children are switched off immediately, leaving the explosion visuals
        // to the separate Explo instance.
        this.gameObject.SetActiveRecursively(false);

    }

    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
    }

    /// <summary>
    /// Restores the budget and hides the smoke for reuse; position, rotation and the movement
    /// script are untouched.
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
