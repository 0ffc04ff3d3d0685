/*
 * Pools missile objects by prefab name. Start publishes the instance as mm and makes one inactive
 * copy of each prefab. bulletT hands out a free copy with the requested name, growing the pool
 * when no copy of that name is free. AllDestroy switches all copies off for reuse. Awake
 * separately waits for a Player-tagged object and keeps its transform as Target.
 */
using UnityEngine;
using System.Collections;

public class MissileManager : MonoBehaviour 
{
    /// <summary>
    /// Assigned in Start, so it is null for any caller that runs before this Start.
    /// </summary>
    public static MissileManager mm;
    public GameObject[] missilebullet;
    public GameObject[] missilebulletobject;

    public Transform Target;

    public GameObject returnObject;

    void Awake()
    {
        if (GameObject.FindWithTag("Player") == null)
        {
            Invoke("Awake", 0.2f);
        }
        else
        {
            Target = GameObject.FindWithTag("Player").transform;
        }
    }

    void Start()
    {
        mm = this;

        missilebulletobject = new GameObject[missilebullet.Length];

        for (int i = 0; i < missilebullet.Length; ++i)
        {
            GameObject bullet = (GameObject)Instantiate(missilebullet[i], transform.position, transform.rotation);
            missilebulletobject[i] = bullet;
            // Instantiate names copies with a "(Clone)" suffix; the prefab name is restored
            // because bulletT matches on it.
            missilebulletobject[i].name = missilebullet[i].name;

            // Objects with children are toggled recursively so the children follow; leaf objects
            // only need their own flag.
            if (bullet.transform.childCount == 0)
            {
                bullet.active = false;
            }
            else
            {
                bullet.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Activates and returns the first inactive copy with that name. With none free, the matching
    /// prefab is cloned and appended, e.g. a pool of 4 becomes 5. With no matching prefab, the
    /// previous call's result, or null, is returned.
    /// </summary>
    public GameObject bulletT(string bulletname)
    {
        bool frag = false;
        for (int i = 0; i < missilebulletobject.Length; ++i)
        {
            if (missilebulletobject[i].active == false && !frag && missilebulletobject[i].name == bulletname)
            {
                frag = true;
                if (missilebulletobject[i].transform.childCount == 0)
                {
                    missilebulletobject[i].active = true;
                }
                else
                {
                    missilebulletobject[i].SetActiveRecursively(true);
                }
                returnObject = missilebulletobject[i];
                return returnObject;
            }
        }

        if (!frag)
        {
            for (int i = 0; i < missilebullet.Length; ++i)
            {
                if (missilebullet[i].name == bulletname)
                {
                    GameObject bullet = (GameObject)Instantiate(missilebullet[i]);
                    System.Array.Resize(ref missilebulletobject, missilebulletobject.Length + 1);
                    missilebulletobject[missilebulletobject.Length - 1] = bullet;
                    bullet.name = missilebullet[i].name;
                    returnObject = bullet;
                    return returnObject;

                }
            }
        }
        return returnObject;
    }

    /// <summary>
    /// Active copies are switched off but kept, so later bulletT calls reuse them.
    /// </summary>
    void AllDestroy()
    {
        for (int i = 0; i < missilebulletobject.Length; ++i)
        {
            if (missilebulletobject[i].active == true)
            {
                if (missilebulletobject[i].transform.childCount > 0)
                {
                    missilebulletobject[i].SetActiveRecursively(false);
                }
                else
                {
                    missilebulletobject[i].active = false;
                }
            }
        }
    }

    IEnumerator MemoryFull()
    {
        yield return null;
    }

}
