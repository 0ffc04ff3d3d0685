using UnityEngine;

/// <summary>
/// The energy bar, tagged "slider": FaceChange sends SliderValueUpdate after each hit and refill,
/// and the bar shows the dragon's energy as a fraction of its starting energy.
/// </summary>
public class UIEnergyBar : MonoBehaviour {

	UISlider slider;
	float fristEnege;
	
	void Start () {
		slider = GetComponent<UISlider>();
		fristEnege = FaceChange.fc.Enege;
		SliderValueUpdate();
	}
	
	void SliderValueUpdate () {
		slider.sliderValue = Mathf.Clamp01(FaceChange.fc.Enege / fristEnege);
	}
}
