/*
 * Slides this object in a straight line over 2 seconds to the x and y of the object named
 * CameraCenter. When the move ends, Next parents the main camera to the object named body1 and
 * disables this component.
 */
using UnityEngine;

public class DieiTween : MonoBehaviour {

	public Transform position;
	// Use this for initialization
	void Start () {
		position = GameObject.Find("CameraCenter").transform;
		iTween.MoveTo(gameObject, iTween.Hash("x", position.position.x,
		                                      "y" , position.position.y,
		                                      "looptype", "none",
		                                      "easetype", "linear",
		                                      "time", 2,
		                                      "oncomplete","Next"));
		

	} 
	
	void Next(){
		Camera.mainCamera.transform.parent = GameObject.Find("body1").transform;
		gameObject.GetComponent<DieiTween>().enabled = false;
	}


}
