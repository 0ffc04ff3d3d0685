/*
 * Moves the player's CharacterController from the virtual joystick each frame while the game state
 * is play or clear, and publishes that frame's displacement in movement, which FaceChange reads to
 * choose the facing. OnEndGame disables the joystick and this component.
 */
using UnityEngine;


[RequireComponent(typeof(CharacterController))]
public class HaedMove : MonoBehaviour {
	
	JoyStickC moveJoystick;
	Transform cameraTransform;
	
	public float speed;

	
	CharacterController character;
	
	Vector3 velocity;
	public Vector3 movement;
	
	void Start () {
		character = GetComponent<CharacterController>();
		cameraTransform = Camera.mainCamera.transform;
		moveJoystick = GameObject.FindWithTag("joystick").GetComponent<JoyStickC>();
	}
	
	
	public  void OnEndGame()
	{
		moveJoystick.Disable();
		enabled = false;
	}
	
	void Update () {
		if(GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.play && GameSceneManager.gsm._gamestate !=GameSceneManager.GameState.clear)
			return;
		movement = cameraTransform.TransformDirection(new Vector3(moveJoystick.position.x , moveJoystick.position.y,0));
		movement.z = 0;
		movement.Normalize();
		
		
		Vector2 xy = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
		// Scales the unit direction by speed times the larger absolute joystick axis; for example,
		// speed 10 with joystick (0.5, -0.8) gives 8 units per second before deltaTime.
		movement *= speed * ((xy.x>xy.y)? xy.x : xy.y);
		
		
		movement *= Time.deltaTime;
		
		character.Move(movement);
		

	}
}
