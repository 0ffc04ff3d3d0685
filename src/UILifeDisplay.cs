using UnityEngine;

/// <summary>
/// The lives label; FaceChange.HitSend refreshes it when a life is lost.
/// </summary>
public class UILifeDisplay : MonoBehaviour {

	public static UILifeDisplay uld;
	
	UILabel label;
	
	void Awake () {
		uld = this;
		label = GetComponent<UILabel>();
	}
	
	// LifeManager reads its count in its own Start, so it must sit earlier in the scene.
	void Start () {
		LabelUpdate();
	}
	
	public void LabelUpdate () {
		label.text = LifeManager.lm.CurrentLife().ToString();
	}
}
