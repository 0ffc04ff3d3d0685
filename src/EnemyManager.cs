/*
 * Finds the Player-tagged object and keeps its transform as Target, retrying every 0.2 seconds
 * until one exists.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

    public Transform Target;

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

}
