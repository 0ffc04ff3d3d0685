/*
 * Moves a boss that rises into view with the camera and then holds a set height above the player.
 * Start parents it to the main camera and puts it at world y -100, and Update runs the step for
 * the current bs each frame. A ...Pos step descends in camera space to its RoketYPos entry, then
 * detaches from the camera and hands over to RoketMove. Nothing in this class moves bs on from
 * Roket4, so the Roket3 to Roket1 steps run only when bs is set to them directly.
 */
using UnityEngine;

public class Stage3BossMove : MonoBehaviour {

	public enum BossState
	{
		appar = 0,
		Roket4pos,
		Roket4,
		Roket3pos,
		Roket3,
		Roket2pos,
		Roket2,
		Roket1pos,
		Roket1
	}

	public BossState bs;
	private GameObject player;

	/// <summary>
	/// Camera-local stop heights for the ...Pos steps and vertical offsets above the player for
	/// RoketMove; index 0 pairs with Roket4 and index 3 with Roket1.
	/// </summary>
	public int[] RoketYPos = new int[]{320,216,152,59};

	// Use this for initialization
	void Start () {

		transform.parent = Camera.main.transform;

		player = GameObject.FindWithTag("Player").gameObject;

		Vector3 p = Camera.main.transform.position;
		p.z = 0f;
		p.y = -100f;
		transform.position = p;


	}
	
	// Update is called once per frame
	void Update () {

		switch (bs) {
			
		case BossState.appar:
			Appear();
			break;
		case BossState.Roket4pos:
			Roket4Pos();
			break;
		case BossState.Roket4:
			RoketMove(0);
			break;
		case BossState.Roket3pos:
			Roket3Pos();
			break;
		case BossState.Roket3:
			RoketMove(1);
			break;
		case BossState.Roket2pos:
			Roket2Pos();
			break;
		case BossState.Roket2:
			RoketMove(2);
			break;
		case BossState.Roket1pos:
			Roket1Pos();
			break;
		case BossState.Roket1:
			RoketMove(3);
			break;
			
		}

	}
	
	private void Roket1Pos()
	{
		// Falls at 30 units per second while above the entry. Unparenting stops the boss riding
		// with the camera, and z is then forced to 1.
		if (transform.localPosition.y > RoketYPos[3]) {
			transform.Translate(Vector3.down * Time.deltaTime * 30);		
		} else {
			transform.parent = null;
			bs = BossState.Roket1;
			transform.position = new Vector3(transform.position.x,transform.position.y,1f);
		}
	}
	
	private void Roket2Pos()
	{
		if (transform.localPosition.y > RoketYPos[2]) {
			transform.Translate(Vector3.down * Time.deltaTime * 30);
		} else {
			transform.parent = null;
			bs = BossState.Roket2;
			transform.position = new Vector3(transform.position.x,transform.position.y,1f);
		}
	}

	private void Roket3Pos()
	{
		if (transform.localPosition.y > RoketYPos[1]) {
			transform.Translate(Vector3.down * Time.deltaTime * 30);
		} else {
			transform.parent = null;
			bs = BossState.Roket3;
			transform.position = new Vector3(transform.position.x,transform.position.y,1f);
		}
	}

	private void Roket4Pos()
	{
		if (transform.localPosition.y > RoketYPos[0]) {
			transform.Translate(Vector3.down * Time.deltaTime * 30);
		} else {
			transform.parent = null;
			bs = BossState.Roket4;
			transform.position = new Vector3(transform.position.x,transform.position.y,1f);
		}
	}

	private void RoketMove(int roketNum)
	{
		// Keeps the vertical gap to the player between RoketYPos[n]-10 and RoketYPos[n]+70. With n
		// 0 (320), a gap of 400 moves it down at 60 per second, a gap of 300 moves it up, and
		// anything from 310 to 390 holds. Horizontally it moves only when more than 110 units to
		// either side.
		if ((transform.position.y - player.transform.position.y) > (RoketYPos[roketNum] + 70)) {
			transform.Translate(Vector3.down * Time.deltaTime * 60);	
		} else if ((transform.position.y - player.transform.position.y) < (RoketYPos[roketNum] - 10)) {
			transform.Translate(Vector3.up * Time.deltaTime * 60);
		}

		if ((transform.position.x - player.transform.position.x) < 0f) {
			if ((transform.position.x - player.transform.position.x) < -110f) {
				transform.Translate(Vector3.right * Time.deltaTime *  60);
			}
		}
		else if ((transform.position.x - player.transform.position.x) > 110f) {
			transform.Translate(Vector3.left * Time.deltaTime *  60);
		}

	}

	private void Appear()
	{
		transform.Translate(Vector3.up * Time.deltaTime * 90);
		// With the default RoketYPos[0] of 320, a height just past 280 is already below it, so
		// Roket4Pos detaches on its first frame without descending.
		if (transform.localPosition.y > 280f) {
			bs = BossState.Roket4pos;
		}
	}

}
