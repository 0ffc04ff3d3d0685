/*
 * Gives a cobra enemy a hit budget set by its level and handles its collisions during play.
 * Touching the player sends the player (int)level × 10 damage and explodes the enemy. A "fire"
 * collider is switched off and takes DragonAttack + 1 from the budget. Once the budget is spent, a
 * coin flip either explodes the enemy at once or halts its CobraMove and lets it slide and fall
 * with smoke until a three-second timer explodes it. ReSet restores the budget for a reused
 * object.
 */
using UnityEngine;
using System.Collections;

public class EnemyCobraHit : MonoBehaviour {

    public int hitcount;
    /// <summary>
    /// Full budget, so the refire sound plays only on the first hit of a level1 or higher enemy.
    /// </summary>
    private int fristhitcount;

    public EnemyLevel level = EnemyLevel.level0;

    public GameObject item;
    private tk2dSprite boss;

    public Transform smoke;
    tk2dAnimatedSprite smokeexploAni;
    Vector3 smokeFristPos = Vector3.zero;

    void Start()
    {
        if(smoke != null)
        {
            smoke.gameObject.active = false;
            smokeexploAni = smoke.GetComponent<tk2dAnimatedSprite>();
            smokeFristPos = smoke.localPosition;
        }

        boss = GetComponent<tk2dSprite>();

        // Each level gives as many hits as its enum value, e.g. level2 (3) survives two 1-damage
        // hits and dies on the third.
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
    /// Values start at 1, so the casts used for score and player damage are never zero: level0
    /// scores 1 and deals 10.
    /// </summary>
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
            // A spent budget makes a falling enemy ignore later contacts.
            if (col.tag == "Player" && (hitcount > 0))
            {
                
                col.SendMessage("HitSend", (int)level * 10, SendMessageOptions.DontRequireReceiver);
                BasicExplo();
            }
            else if(col.tag == "fire" && (hitcount > 0))
            {
                if (hitcount == fristhitcount && level != EnemyLevel.level0)
                    SoundManager.sm.PlayEnemy_Refire();

                col.gameObject.active = false;
                // With DragonAttack 2, damage is 3, so a full level2 enemy dies on one shot.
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
        CobraMove cobraMove = this.gameObject.GetComponent<CobraMove>();

        Vector3 dir = cobraMove.dir;
        float speed = cobraMove.enemyMoveSpeed;
        cobraMove.EnemyStop();
        SoundManager.sm.PlayEnemy_Refire();

        // Direction and speed are read before EnemyStop, and speed is raised by half, e.g. 4
        // becomes 6.
        StartCoroutine(LineMove(dir, speed * 1.5f));
    }

    /// <summary>
    /// Slides along dir.x in local space while speed falls by 0.08 and downSpeed by 0.12 each
    /// frame, so the slide stalls as the fall quickens. The loop has no exit; it ends when
    /// FallDownExplo's explosion deactivates the object and Unity stops its coroutines.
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

        if(smoke != null && this.transform.eulerAngles.z >= 90f)
        {
            smoke.localPosition = smokeFristPos;
            smoke.localRotation = Quaternion.identity;
        }

        StartCoroutine(FallDownExplo());

        float downSpeed = 0f;
        while (true)
        {
            transform.Translate(amtX * Time.deltaTime * speed,Time.deltaTime * downSpeed, 0);
            if (speed > 0f &&  isRight == true)
            {
                // Both directions decay alike. A speed of 6 reaches zero after about 75 frames,
                // and a small negative overshoot is pinned to zero on the next frame.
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

    /// <summary>
    /// Common end of every death: score rises by (int)level, e.g. 3 for level2, and the shot-down
    /// count rises by one.
    /// </summary>
    private void BasicExplo()
    {
        UIScoreUp._scoreLabel._score += (int)level;
        UIScoreUp._scoreLabel.LabelUpdate();

        SoundManager.sm.PlayExplosion_Small();
        SendMessage("Explo");
        // This object is switched off before the smoke, if present, replays clip 4 at its spot.
        // The clip's completion callback then switches this object and its children off
        // recursively.
        this.gameObject.active = false;
        if (smoke != null)
        {
            if (smoke.gameObject.active == false)
            {
                smoke.gameObject.active = true;
            }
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
    /// Tints the sprite a pale warm colour for half a second, then sets it back to white.
    /// </summary>
    IEnumerator HitBoss()
    {
        boss.color =  new Color32(255, 250, 208, 255);
        yield return new WaitForSeconds(0.5f);
        boss.color =  new Color32(255, 255, 255, 255);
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
}
