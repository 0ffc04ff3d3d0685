/*
 * While the game is in play, deactivates this object once it is more than 200 units from Target.
 */
using UnityEngine;

public class DistanceFar : EnemyManager {


    void Update()
    {
        if (GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play && Vector3.Distance(transform.position, Target.position) > 200f)
        {
            gameObject.active = false;
        }
	}
}
