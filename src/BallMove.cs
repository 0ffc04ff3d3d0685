/*
 * Moves the object each frame along the vector set by MovePosition, scaled by ballSpeed and frame
 * time; before that call the vector is zero.
 */
using UnityEngine;
using System.Collections;

public class BallMove : MonoBehaviour {
	private Vector3 movePosition;
	public int ballSpeed = 50;
	
	void Update () {

		transform.Translate(movePosition  * Time.deltaTime * ballSpeed);
	}

	public void MovePosition(Vector3 positionMove){
		movePosition = positionMove;
	}

	public int BallSpeed{
		set
		{
			ballSpeed = value; 
		}
		
	}

	IEnumerator TimeStart() {
		yield return  new WaitForSeconds(2.0f);
		gameObject.active = false;
	}
}
