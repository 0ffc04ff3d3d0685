/*
 * Fires BulletPos's MissilS on a timer that runs only during play or dragondie: first after
 * startMissilShootTime seconds, then every MissilshootSecondsTiem.
 */
using UnityEngine;

public class EnemyMissilBullet : MonoBehaviour {

    public GameObject BulletPos;

    public float startMissilShootTime = 5f;
    public float MissilshootSecondsTiem = 5f;

    void Update()
    {
        if (GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play && GameSceneManager.gsm._gamestate != GameSceneManager.GameState.dragondie)
            return;

        startMissilShootTime -= Time.deltaTime;

        if (startMissilShootTime < 0f)
        {
            Shoot();
            // Defaults of 5 and 5 give shots near 5, 10 and 15 seconds of counted time.
            startMissilShootTime = MissilshootSecondsTiem;
        }

    }

    void Shoot()
    {
        BulletPos.SendMessage("MissilS");
    }
}
