/*
 * Spawns a formation of pooled enemies and then removes itself. Start picks one of the pen point
 * arrays. Pen1In turns this object relative to the player and places one enemy of a single random
 * type at each point. ChildHomming then tells one random child to start homing and destroys this
 * object after HommingTime seconds.
 */
using UnityEngine;
using System.Collections;

public class PenDaeMove : EnemyManager {

    public float HommingTime = 2.0f;
    public GameObject[] child;
    public GameObject[] enemyObject;
    public Transform[] pen2;
    public Transform[] pen3;
    public Transform[] pen4;
    public Transform[] pen5;
    public int maxPen = 5;
	// Use this for initialization
	void Start () {
        // Random.Range with ints excludes the max, so maxPen 5 picks formations 1 to 4, and stage
        // 1 (maxPen 3) only ever picks pen2 or pen3.
        if (GameStageManager.gsm.sn == GameStageManager.StageNumber.stage1)
        {
            maxPen = 3;
        }
        switch (Random.Range(1, maxPen))
        {
            case 1:
                Pen1In(pen2);
                break;
            case 2:
                Pen1In(pen3);
                break;
            case 3:
                Pen1In(pen4);
                break;
            case 4:
                Pen1In(pen5);
                break;
        }
        StartCoroutine(ChildHomming());
	}
    private void Pen1In(Transform[] pos)
    {
        // With dx as this object's x minus the player's: below -10 it flips around y; between -10
        // and 10 it sets z to 90 when above the player and -90 otherwise; at 10 or more it keeps
        // its rotation.
        if (transform.position.x - Target.position.x < -10)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
        }
        else if (transform.position.x - Target.position.x < 10)
        {
            if (transform.position.x - Target.position.x > -10)
            {
                if (transform.position.y - Target.position.y > 0)
                {
                    transform.eulerAngles = new Vector3(0,  0, 90);
                }
                else
                {
                    transform.eulerAngles = new Vector3(0,  0, -90);
                }
            }
        }
        int enemyType = Random.Range(0, enemyObject.Length);
        child = new GameObject[pos.Length];
        for (int i = 0; i < pos.Length; i++)
        {
            child[i] = RespwnManager.respwnmanager.EnemyObject(enemyObject[enemyType].name);
            child[i].transform.position = pos[i].position;
            // Pooled enemies may come back inactive, so they are reactivated and sent ReSet; every
            // child, new or reused, is then switched to targetsetting.
            if (!child[i].active) {
                child[i].SetActiveRecursively(true);
                child[i].SendMessage("ReSet");
            }
            child[i].SendMessage("EnemyStateChangeTargetsetting");
        }
    }
    private IEnumerator ChildHomming() {
        child[Random.Range(0, child.Length)].SendMessage("EnemyStateChange", HommingTime, SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(HommingTime);
        for (int i = 0; i < child.Length; i++)
            child[i] = null;
        Destroy(gameObject);
        yield return null;
    }
}
