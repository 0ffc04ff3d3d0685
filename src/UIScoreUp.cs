using UnityEngine;

/// <summary>
/// The score label. Enemy and boss hit scripts add to _score and call LabelUpdate.
/// </summary>
public class UIScoreUp : MonoBehaviour {

	public static UIScoreUp _scoreLabel;
	public int _score;
	
	UILabel label;
	
	void Awake () {
		_scoreLabel = this;
		label = GetComponent<UILabel>();
	}
	
	public void LabelUpdate () {
		label.text = _score.ToString();
	}
}
