using UnityEngine;

/// <summary>
/// The announcement text, tagged "teston": GameLevelManager sends LevelUp and WarningBossAppear,
/// and the label shows the new level or the warning for showTime seconds, then empties.
/// </summary>
public class UILevelText : MonoBehaviour {

	public float showTime = 2f;
	
	UILabel label;
	float hideTime;
	
	void Awake () {
		label = GetComponent<UILabel>();
	}
	
	void Update () {
		hideTime -= Time.deltaTime;
		if(hideTime <= 0)
			label.text = "";
	}
	
	void LevelUp () {
		Show("LEVEL " + GameLevelManager.gamelevel._CurrentLevel);
	}
	
	void WarningBossAppear () {
		Show("WARNING");
	}
	
	void Show (string text) {
		label.text = text;
		hideTime = showTime;
	}
}
