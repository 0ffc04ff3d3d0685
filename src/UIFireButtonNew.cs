using UnityEngine;

/// <summary>
/// The fire button. NGUI tells it OnPress; while it is held in play the dragon breathes a fire ball
/// along its heading every fireTime seconds, and FaceChange keeps the heading.
/// </summary>
public class UIFireButtonNew : MonoBehaviour {

	public static UIFireButtonNew ufbn;
	public bool clickbutton;
	
	public float fireTime = 0.2f;
	public int ballSpeed = 200;
	
	float nextFire;
	
	void Awake () {
		ufbn = this;
	}
	
	void OnPress (bool isPressed) {
		clickbutton = isPressed;
	}
	
	void Update () {
		if(!clickbutton || GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play)
			return;
		nextFire -= Time.deltaTime;
		if(nextFire > 0)
			return;
		nextFire = fireTime;
		Fire();
	}
	
	void Fire () {
		GameObject ball = FireBallManager._fireballmanager.FireBall;
		Transform head = FaceChange.fc.transform;
		ball.transform.position = head.position;
		
		// The art faces left, so the heading is the head's -right.
		BallMove move = ball.GetComponent<BallMove>();
		move.MovePosition(-head.right);
		move.BallSpeed = ballSpeed;
		ball.SendMessage("TimeStart");
		
		SoundManager.sm.PlayFireSoundD01_Shot();
		
		// FaceChange's own timer steps these back.
		if(FaceChange.fc._dragonsteate == FaceChange.dragonstate.nomal)
			FaceChange.fc._dragonsteate = FaceChange.dragonstate.fire;
		else if(FaceChange.fc._dragonsteate == FaceChange.dragonstate.hit)
			FaceChange.fc._dragonsteate = FaceChange.dragonstate.hitfire;
	}
}
