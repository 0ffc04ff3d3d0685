using UnityEngine;
using System.Collections;

/// <summary>
/// The low-energy warning, tagged "null": DragonDie sends RoopStartRed when energy falls to 10 or
/// below, and RoopStopRed when it recovers or runs out. The red sprite blinks until stopped.
/// </summary>
public class UIRedWarning : MonoBehaviour {

	public GameObject red;
	public float blinkTime = 0.3f;
	
	void Start () {
		red.active = false;
	}
	
	void RoopStartRed () {
		StopCoroutine("RoopRed");
		StartCoroutine("RoopRed");
	}
	
	void RoopStopRed () {
		StopCoroutine("RoopRed");
		red.active = false;
	}
	
	IEnumerator RoopRed () {
		while(true)
		{
			red.active = !red.active;
			yield return new WaitForSeconds(blinkTime);
		}
	}
}
