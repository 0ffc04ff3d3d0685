/*
 * Turret that sweeps through three fixed z-angles and fires a burst of pooled fireballs at each.
 * While firing, FireChildren fires at kakdo1, waits 2 s, turns to kakdo2 and fires, waits, turns
 * to kakdo3 and fires, waits, then returns to kakdo1, so one cycle takes about 6 s. Each burst is
 * a separate Bull coroutine that flashes the child muzzle sprite on every shot.
 */
using UnityEngine;
using System.Collections;

public class Kigrhks : MonoBehaviour {
    public GameObject bull;
    Bullet sh;
    int demege;
    tk2dAnimatedSprite tk;
    public int kakdo1 = 230;
    public int kakdo2 = 270;
    public int kakdo3 = 310;
    public int bulletSpeed = 60;
    public int bulletCount = 5;
    Vector3 ro = Vector3.zero;
    public int demegePlayer = 50;

    bool _isfire = false;
	// Use this for initialization
	void Start () {
        ro.z = kakdo1;
        transform.localEulerAngles = ro;
        tk = transform.GetChild(0).GetComponent<tk2dAnimatedSprite>();
        // The child sprite stays hidden until a shot, and CompleteDelegate hides it again when its
        // animation ends.
        tk.gameObject.active = false;
        demege = demegePlayer;
	}
    void SoundEffect() {
        if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
        {
            SoundManager.sm.PlayMachineGun5();
        }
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
    IEnumerator FireChildren()
    {
        while (_isfire)
        {
            if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
            {
                SoundEffect();
                // Bull is started from an IEnumerator, not by name, so StopFire's
                // StopCoroutine("FireChildren") leaves a burst already underway running to its
                // end.
                StartCoroutine(Bull());
                yield return new WaitForSeconds(2);
                ro.z = kakdo2;
                transform.localEulerAngles = ro;
                SoundEffect();
                StartCoroutine(Bull());
                yield return new WaitForSeconds(2);
                ro.z = kakdo3;
                transform.localEulerAngles = ro;
                SoundEffect();
                StartCoroutine(Bull());
                yield return new WaitForSeconds(2);
                ro.z = kakdo1;
                transform.localEulerAngles = ro;
            }
            yield return null;
        }
    }

    IEnumerator Bull()
    {
        for (int i = 0; i < bulletCount; i++)
        {
            // Outside play state a shot is skipped with no wait, so the loop ends early; in play
            // with bulletCount 5, five shots leave 0.1 s apart.
            if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
            {
                bull = ThGunManamger.tgm.FireBall;
                sh = bull.GetComponent<Bullet>();
                bull.transform.position = transform.position;
                sh.BulletSetting = 3;
                // The bullet flies along the turret's rotated x axis and takes the same z-angle
                // for its sprite.
                sh.bulletStraight = transform.right;
                sh.transform.localEulerAngles = ro;
                sh.Bullet_Damage = demege;
                sh.SpeedSetting = bulletSpeed;
                tk.gameObject.active = true;
                tk.Play();
                tk.animationCompleteDelegate = CompleteDelegate;
                yield return new WaitForSeconds(0.1f);
            }
        }
        

    }
    void CompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        sprite.gameObject.active = false;
    }
}
