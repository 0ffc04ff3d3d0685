/*
 * Fires one pooled bullet from this object's position toward its parent's left, with damage ten
 * times the parent EnemyUFOHit's level. AA repeats Shoot every 0.5 s without end.
 */
using UnityEngine;
using System.Collections;

public class UFOBulletShoot : EnemyManager {
    public string bulletName;
    EnemyUFOHit en;
    public int bulletType = 3;
    public int bulletSpeed;
    Bullet bl;
    public AudioClip RedfireEnemy;
	// Use this for initialization
	void Start () {
        en = transform.parent.GetComponent<EnemyUFOHit>();
	}
    IEnumerator AA() {
        while (true) {
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(Shoot());
        }
    }
    public IEnumerator Shoot()
    {
        GameObject bu = BulletManager.bm.bulletT(bulletName);
        if (!bu.active)
        {
            bu.active = true;
        }
        Vector3 newPos = transform.position;
        // z is forced to 0 so bullets share one depth plane.
        newPos.z = 0;
        bu.transform.position = newPos;
        bl = bu.GetComponent<Bullet>();
        bl.SpeedSetting = bulletSpeed;
        bl.bulletStraight = -transform.parent.right;
        // Level 3 gives 30 damage.
        bl.Bullet_Damage = (int)en.level * 10;
            bl.BulletSetting = bulletType;
            // Only bullet types 1 and 2 get Target's current position as their target.
            if (bulletType == 1 || bulletType == 2)
            {
                bl.TargetMove = Target.transform.position;
            }
            // A set RedfireEnemy clip replaces the default enemy fire sound.
            if (RedfireEnemy!=null) {
                SoundManager.sm.audio.PlayOneShot(RedfireEnemy);
            }
            else
            SoundManager.sm.PlayFireEnemy();
        yield return null;
    }
}
