/*
 * Fires aimed bullets from a rotating list of spawn points while a Fire message keeps it active.
 * Fire starts the FireChildren loop and StopFire ends it. Each pass in play state takes a pooled
 * bullet by name, places it at the next point, and sets its damage, type, speed and the player's
 * current position as its target.
 */
using UnityEngine;
using System.Collections;

public class Bulletb : MonoBehaviour {
    public Transform[] position;
    public string bulletName;
    Bullet bullet;
    int demege;
    Transform player;
    public float bulletSpeed = 20.0f;
    public int bulletType = 1;
    int count;
    public int demegePlayer = 50;
    bool _isfire;
    public float dealyTIme=0.5f;
	// Use this for initialization
	void Start () {
        // GetComponentsInChildren includes this object's own transform, so index 0 is the emitter
        // itself and the children follow.
        position = GetComponentsInChildren<Transform>();
        player = GameObject.FindWithTag("Player").transform;
        demege = demegePlayer;
	}
    void Fire()
    {
        _isfire = true;
        StartCoroutine("FireChildren");
    }
    void StopFire()
    {
        _isfire = false;
        StopCoroutine("FireChildren");
    }
    IEnumerator FireChildren() {
        while (_isfire) {
            if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
            {
                // The wait comes before the shot, so the first bullet appears dealyTIme seconds
                // after Fire.
                yield return new WaitForSeconds(dealyTIme);
                GameObject t = BulletManager.bm.bulletT(bulletName);
                t.transform.position = position[count].position;
                bullet = t.GetComponent<Bullet>();
                bullet.Bullet_Damage = demege;
                bullet.BulletSetting = bulletType;
                bullet.SpeedSetting = bulletSpeed;
                bullet.TargetMove = player.position;
                count++;
                // count wraps to 0 after the last point, so with three points shots go from 0, 1,
                // 2 and back to 0.
                if (count == position.Length)
                {
                    count = 0;
                }
            }
         yield return null;   
        }
    }
    
}
