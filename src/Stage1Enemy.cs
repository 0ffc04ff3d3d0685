/*
 * Pooled enemy plane that flies in a fixed direction, shoots on a timer, and switches to steering
 * or homing when told by messages. OnEnable and Start aim dir at the player and pick a sprite and
 * rotation from it. Update moves along dir, fires through the BulletPos object's Shoot message,
 * and deactivates the plane once it is more than 200 units from the player.
 * EnemyStateChangeTargetsetting and EnemyStateChange switch it to targetsetting or homing, and
 * EnemyStop halts it.
 */
using UnityEngine;
using System.Collections;

public class Stage1Enemy : EnemyManager
{
    public enum enemyState { nomal, targetsetting, homing ,no}
    public enemyState enemystate = enemyState.nomal;
    tk2dSprite sp;

    public string _sideName;
    public string _45Name;
    public string _topName;

    int _side;
    int _top;
    int _45;

    public Transform target;
    bool x, y, tx, ty;
    public GameObject BulletPos;
    public GameObject exploFokker;
    public Vector3 dir= Vector3.zero;
    public float enemyMoveSpeed = 10.0f;
    public float startShootTime = 5.0f;
    public float shootSecondsTiem = 5.0f;
    Vector3 rotationdir = Vector3.zero;
    Vector3 scaledir = new Vector3(1, 1, 1);
	// Use this for initialization
	void Start () {
        // Target comes from EnemyManager; without it the plane disables itself before any setup.
        if (Target == null)
        {
            print("Null Target");
            this.gameObject.SetActiveRecursively(false);
            return;
        }
        target = GameObject.FindWithTag("Player").transform;
        sp = GetComponent<tk2dSprite>();
        _side = sp.GetSpriteIdByName(_sideName);
        _45 = sp.GetSpriteIdByName(_45Name);
        _top = sp.GetSpriteIdByName(_topName);
        collider.isTrigger = true;
        dir = Target.position - transform.position;
        dir.Normalize();
        SpriteChange();
	}
    /// <summary>
    /// Snaps dir toward fixed slopes: x within ±0.4 becomes 0, y beyond ±0.4 becomes ±0.5, small
    /// negative y becomes -0.2 and y from 0 to 0.4 becomes 0.2, then dir is normalized. For
    /// example, (0.3, -0.95) gives (0, -0.5), which normalizes to (0, -1).
    /// </summary>
    public void DirSetting()
    {
        if (dir.x < 0.4f && dir.x > -0.4f)
        {
            dir.x = 0;
        }
        if (dir.y < -0.4f)
        {
            dir.y = -0.5f;
        }
        else if (dir.y > 0.4f)
        {
            dir.y = 0.5f;
        }
        else if (dir.y>-0.4f&&dir.y < 0)
        {
            dir.y = -0.2f;
        }
        else if (dir.y<0.4f)
        {
            dir.y = 0.2f;
        }
        dir.Normalize();
        dir.z = 0;
    }
	// Update is called once per frame
	void Update () {
        if (GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play && GameSceneManager.gsm._gamestate != GameSceneManager.GameState.dragondie)
            return;
        if (enemystate==enemyState.homing)
        {
            Homing();
        }
        // Both branches move the same way; targetsetting only re-snaps dir first, every frame.
        if(enemystate==enemyState.targetsetting)
        {
            DirSetting();
            this.transform.Translate(dir * Time.deltaTime * enemyMoveSpeed, Space.World);
        }
        else
        {
            this.transform.Translate(dir * Time.deltaTime * enemyMoveSpeed, Space.World);
        }
        // The first shot comes after startShootTime, 5 s by default, then one every
        // shootSecondsTiem.
        startShootTime -= Time.deltaTime;
        if (startShootTime<0) {
            Shoot();
            startShootTime = shootSecondsTiem;
        }
        // While the player is dying, planes are not culled by distance.
        if(GameSceneManager.gsm._gamestate!=GameSceneManager.GameState.dragondie)
            PlayerDistan();
	}
    private void PlayerDistan()
    {
        if (Vector3.Distance(Target.position, transform.position) > 200) {
            this.gameObject.SetActiveRecursively(false);
        }
    }
    private void ScaleSetting(int x)
    {
        scaledir.x = x;
    }
    private void RotationSetting(int y, int z)
    {
        rotationdir.y = y;
        rotationdir.z = z;
    }
    private void Homing()
    {
        dir = Target.position - transform.position;
        dir.Normalize();
        SpriteChange();
    }
    private void SpriteIdSetting(int num,int rotationnumY,int rotationnumZ)
    {
        if (sp.spriteId != num)
        {
            sp.spriteId = num;
            collider.isTrigger = true;
        }
        RotationSetting(rotationnumY, rotationnumZ);
    }
    /// <summary>
    /// Classifies dir into eight sectors by which components pass ±0.4, then picks the side,
    /// 45-degree or top sprite with a rotation. For example, (-0.7, -0.7) sets tx and ty, giving
    /// the 45-degree sprite with z 30. If no component passes 0.4, no case matches and the previous
    /// rotation is kept.
    /// </summary>
    private void SpriteChange()
    {
        x = dir.x > 0.4f;
        y = dir.y > 0.4f;
        tx = dir.x < -0.4f;
        ty = dir.y < -0.4f;
        if(x&&y&&(!tx)&&(!ty))
        {
            SpriteIdSetting(_45, 180, 0);
        }
        if (x && (!y) && (!tx) && (!ty))
        {
            SpriteIdSetting(_side, 180, 0);
        }
        if ((!x) && (y) && (!tx) && (!ty))
        {
            SpriteIdSetting(_top, 0, 270);
        }
        if ((!x) && (y) && (tx) && (!ty))
        {
            SpriteIdSetting(_45, 0, 0);
        }
        if ((!x) && (!y) && (tx) && (!ty))
        {
            SpriteIdSetting(_side, 0, 0);
        }
        if ((!x) && (!y) && (tx) && (ty))
        {
            SpriteIdSetting(_45, 0, 30);
        }
        if ((!x) && (!y) && (!tx) && (ty))
        {
            SpriteIdSetting(_top, 0, 90);
        }
        if ((x) && (!y) && (!tx) && (ty))
        {
            SpriteIdSetting(_45, -180, 30);
        }
        this.transform.localEulerAngles = rotationdir;
    }
    private void Shoot()
    {
        BulletPos.SendMessage("Shoot");
    }
    public void Explo()
    {
        if (exploFokker != null)
        {
            exploFokker.active = false;
        }
    }
    tk2dAnimatedSprite Tk2dComponent(GameObject temp)
    {
        return temp.GetComponent<tk2dAnimatedSprite>();
    }
    void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        Destroy(sprite.gameObject);
    }
    /// <summary>
    /// Reached by message, as PenDaeMove sends with HommingTime; homing starts only after the wait.
    /// </summary>
    IEnumerator EnemyStateChange(float time)
    {
        yield return new WaitForSeconds(time);
        enemystate = enemyState.homing;
    }
    void EnemyStateChangeTargetsetting()
    {
        enemystate = enemyState.targetsetting;
    }
    public void EnemyStop()
    {
        enemystate = enemyState.nomal;
        dir = Vector3.zero;
        startShootTime = shootSecondsTiem;
    }
    /// <summary>
    /// OnEnable runs before Start on first activation and again each time the pool reuses the
    /// plane, so it fetches sp and target if they are missing and re-aims at the player.
    /// </summary>
    void OnEnable()
    {
        if (!this.collider.isTrigger)
        {
            this.collider.isTrigger = true;
        }
        if (sp == null)
        {
            sp = GetComponent<tk2dSprite>();
        }
        if (target==null)
        {
            target = GameObject.FindWithTag("Player").transform;
        }
        enemystate = enemyState.nomal;
            // Unlike Start, this aims at the Player-tagged target field rather than Target, and
            // zeroes z after choosing the sprite.
            dir = target.position-this.transform.position;
            dir.Normalize();
            SpriteChange();
            dir.z = 0;
         
    }
}
