/*
 * Eases this object toward the target, by default the Player-tagged object, with SmoothDamp on x
 * and y whenever it is farther than Distance away.
 */
using UnityEngine;

public class SmoothFllowBoss : MonoBehaviour {
	
	public Transform target;
	public float smoothTime = 0.3f;
	public float Distance = 1f;
	private Vector2 velocity;
	private Vector3 position = Vector3.zero;
	void Start () {
		if(target == null){
			target = GameObject.FindWithTag("Player").transform;
		}
	}
	
	void Update () {
		
		if(Vector3.Distance(target.position, transform.position) > Distance) {
			
			position.x = Mathf.SmoothDamp(transform.position.x, target.position.x, ref velocity.x, smoothTime);
			position.y = Mathf.SmoothDamp(transform.position.y, target.position.y, ref velocity.y, smoothTime);
			// The position field's z is never set, so the object is placed at z 0.
			transform.position = position;
		}
		
	}
}
