using UnityEngine;

/// <summary>
/// The on-screen stick that HaedMove finds by tag "joystick". position is the offset of the touch
/// that began inside the stick's screen area from the area's centre, over its half size, each
/// axis clamped to -1..1; it is zero while no such touch is held.
/// </summary>
public class JoyStickC : MonoBehaviour {

	public Vector2 position;
	
	// Screen area in pixels.
	public Vector2 center = new Vector2(120, 120);
	public Vector2 halfSize = new Vector2(100, 100);
	
	int fingerId = -1;
	
	void Update () {
		bool held = false;
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			Vector2 offset = touch.position - center;
			if(fingerId == -1 && touch.phase == TouchPhase.Began && Mathf.Abs(offset.x) <= halfSize.x && Mathf.Abs(offset.y) <= halfSize.y)
				fingerId = touch.fingerId;
			if(touch.fingerId != fingerId)
				continue;
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				break;
			held = true;
			position.x = Mathf.Clamp(offset.x / halfSize.x, -1, 1);
			position.y = Mathf.Clamp(offset.y / halfSize.y, -1, 1);
		}
		if(!held)
		{
			fingerId = -1;
			position = Vector2.zero;
		}
	}
	
	public void Disable () {
		position = Vector2.zero;
		fingerId = -1;
		gameObject.active = false;
	}
}
