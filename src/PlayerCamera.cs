/*
 * Snaps this object to the Player's position in LateUpdate, after each frame's movement has run.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	
	public Transform Player;

	void Start () {
		Player=GameObject.FindWithTag("Player").transform;
	}
	
	void LateUpdate () {
		if(Player!=null)
			transform.position = Player.position ;
	}
}
