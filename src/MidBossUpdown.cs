/*
 * Bobs the object vertically by adding a sine of elapsed time, scaled by speed, to its y each
 * frame.
 */
using UnityEngine;

public class MidBossUpdown : MonoBehaviour {
    public float  timeSpeed = 5.0f;
    public  float speed= 0.05f;
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.position;
        pos.y = transform.position.y + Mathf.Sin(Time.time * timeSpeed) * speed;
        transform.position = pos;
	}
}
