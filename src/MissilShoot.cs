/*
 * Fires one pooled missile per MissilS call. It takes a copy named MissileName from
 * MissileManager.mm and puts it at this transform with the parent's rotation. It then configures
 * the copy's Bullet to fly along the parent's negative right axis. Start needs a parent carrying
 * EnemyHit, whose level sets damage.
 */
using UnityEngine;
using System.Collections;

public class MissilShoot : MonoBehaviour {

    public string MissileName;
    EnemyHit en;
    public int MissileSpeed;
    Bullet bl;
    public int MissileType = 3;


    void Start() {
        en = this.transform.parent.GetComponent<EnemyHit>();
    }

    IEnumerator AA()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            MissilS();
        }
    }

    public void MissilS()
    {
        GameObject bullet = MissileManager.mm.bulletT(MissileName);

        bullet.transform.position = transform.position;
        bullet.transform.rotation = transform.parent.rotation;

        bl = bullet.GetComponent<Bullet>();
        bl.SpeedSetting = MissileSpeed;
        bl.bulletStraight = -transform.parent.right;
        // Damage is (int)level × 10, e.g. 30 for level2.
        bl.Bullet_Damage = (int)en.level * 10;
        bl.BulletSetting = MissileType;
        bl.isMissil = true;
        if(MissileType == 2)
        bl.isFollow = true;

    }

}
