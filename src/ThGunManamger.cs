/*
 * Pool of fireball objects shared through the static tgm. Awake sets tgm and builds three inactive
 * fireballs, so other objects' Start methods can use it. FireBall hands out the first inactive one
 * after activating it, or instantiates a new one and grows the pool by one. AllDestroy deactivates
 * every active one.
 */
using UnityEngine;
using System.Collections;

public class ThGunManamger : MonoBehaviour {
    public static ThGunManamger tgm;
    GameObject[] fireballObjectList;
    public GameObject _fireballPrefab;
	// Use this for initialization
	void Awake () {
        tgm = this;
        fireballObjectList = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            fireballObjectList[i] = Instantiate(_fireballPrefab) as GameObject;
            // Objects with children are switched with SetActiveRecursively so the children follow;
            // childless ones only toggle active.
            if (fireballObjectList[i].transform.childCount == 0)
            {
                fireballObjectList[i].active = false;
            }
            else
            {
                fireballObjectList[i].SetActiveRecursively(false);
            }
        }
	}
    public GameObject FireBall
    {
        get
        {
            bool isEnableObject = false;
            GameObject _objectEnable = null;
            for (int i = 0; i < fireballObjectList.Length; i++)
            {
                // An inactive fireball counts as free, so whatever deactivates it returns it to
                // the pool.
                if (fireballObjectList[i].active == false)
                {
                    isEnableObject = true;
                    _objectEnable = fireballObjectList[i];
                    if (_objectEnable.transform.childCount == 0)
                    {
                        _objectEnable.active = true;
                    }
                    else
                    {
                        _objectEnable.SetActiveRecursively(true);
                    }
                    return _objectEnable;
                }
            }

            // Reached only when every pooled fireball is active. The array grows one slot per
            // miss, so a fourth fireball in use at once makes the length 4.
            if (!isEnableObject)
            {
                _objectEnable = Instantiate(_fireballPrefab) as GameObject;
                System.Array.Resize(ref fireballObjectList, fireballObjectList.Length + 1);
                fireballObjectList[fireballObjectList.Length - 1] = _objectEnable;
            }
            return _objectEnable;
        }
    }
    void AllDestroy() {
        for (int i = 0; i < fireballObjectList.Length; i++) {
            if (fireballObjectList[i].active == true)
            {
                if (fireballObjectList[i].transform.childCount > 0)
                {
                    fireballObjectList[i].SetActiveRecursively(false);
                }
                else
                {
                    fireballObjectList[i].active = false;
                }
            }
        }
    }
    IEnumerator MemoryFull() {

        yield return null;
    }
	
}
