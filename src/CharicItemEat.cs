/*
 * Shows floating pickup text ("BOMB+1", "COIN+1", "ENERGY+10", "LIFE+1") by cloning one UI label
 * found by tag. Each coroutine builds a clone in that label's place with its own outline and fill
 * colours. It waits a frame, then adds a fade and a rise, and destroys the clone after 2.5
 * seconds. TPosition is the shared rise step, and the clones depend on the template label found in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class CharicItemEat : MonoBehaviour {
	
	/// <summary>
	/// Each item has a pair of colours: the Out colour is used as the outline effect colour and the
	/// In colour as the text colour.
	/// </summary>
	public Color32 BombOutColor = new Color32(0,0,0,255);
	public Color32 BombInColor = new Color32(255,255,255,255);
	
	public Color32 EnergyOutColor = new Color32(0,0,0,255);
	public Color32 EnergyInColor = new Color32(0,255,0,255);
	
	public Color32 CoinOutColor = new Color32(255,128,000,255);
	public Color32 CoinInColor = new Color32(255,255,0,255);
	

	
	public Color32 HeartOutColor = new Color32(0,0,0,255);
	public Color32 HeartInColor = new Color32(255,0,0,255);
	

	
	private GameObject eatItemLabel;
	// Use this for initialization
	void Start () {
		// The tagged label is only a template; it is never changed, only cloned and read for its
		// parent and position.
		eatItemLabel = GameObject.FindWithTag("eatItem").gameObject;
	}
	
	IEnumerator EatBombitem() {
		// The clone goes under the template's parent at the template's world position, so its
		// local position matches the one TPosition tweens from; the scale is forced to 19,22,1
		// instead of being taken from the template.
		GameObject temp = (GameObject)Instantiate(eatItemLabel);
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3 (19,22,1);
		temp.transform.position = eatItemLabel.transform.position;
		
		UILabel label = temp.GetComponent<UILabel>();
		label.text = "BOMB+1";
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = BombOutColor;
		label.color = BombInColor;
		// The tweens are only added after one frame has passed.
		yield return null;
		
		TweenColor color = temp.AddComponent<TweenColor>();
		color.duration = 2.0f;
		color.from = label.color;
		// Fades from the label's colour to the same RGB with alpha 0 over 2 seconds, so the text
		// disappears as it rises.
		color.to = label.color;
		color.to.a = 0;
		TPosition(temp);
		// Waiting 2.5 seconds lets both 2-second tweens finish and leaves half a second of
		// invisible text before the clone is destroyed.
		yield return new WaitForSeconds(2.5f);
		
		Destroy(temp);
	}
	
	IEnumerator EatCoinitem() {
		GameObject temp = (GameObject)Instantiate(eatItemLabel);
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3 (19,22,1);
		temp.transform.position = eatItemLabel.transform.position;
		
		UILabel label = temp.GetComponent<UILabel>();
		label.text = "COIN+1";
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = CoinOutColor;
		label.color = CoinInColor;
			
		yield return null;
		
		TweenColor color = temp.AddComponent<TweenColor>();
		color.duration = 2.0f;
		color.from = label.color;
		color.to = label.color;
		color.to.a = 0;
		TPosition(temp);
		yield return new WaitForSeconds(2.5f);
		Destroy(temp);
	}

	IEnumerator EatLifeitem() {
		GameObject temp = (GameObject)Instantiate(eatItemLabel);
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3 (19,22,1);
		temp.transform.position = eatItemLabel.transform.position;

		UILabel label = temp.GetComponent<UILabel>();
		label.text = "ENERGY+10";
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = EnergyOutColor;
		label.color = EnergyInColor;
		
		yield return null;
		
		TweenColor color = temp.AddComponent<TweenColor>();
		color.duration = 2.0f;
		color.from = label.color;
		color.to = label.color;
		color.to.a = 0;
		TPosition(temp);
		yield return new WaitForSeconds(2.5f);
		Destroy(temp);
	}

	IEnumerator EatHeartitem() {
		GameObject temp = (GameObject)Instantiate(eatItemLabel);
		temp.transform.parent = eatItemLabel.transform.parent.transform;
		temp.transform.localScale = new Vector3 (19,22,1);
		temp.transform.position = eatItemLabel.transform.position;
		
		UILabel label = temp.GetComponent<UILabel>();
		label.text = "LIFE+1";
		label.effectStyle = UILabel.Effect.Outline;
		label.effectColor = HeartOutColor;
		label.color = HeartInColor;
		
		yield return null;
		
		TweenColor color = temp.AddComponent<TweenColor>();
		color.duration = 2.0f;
		color.from = label.color;
		color.to = label.color;
		color.to.a = 0;
		TPosition(temp);
		yield return new WaitForSeconds(2.5f);
		Destroy(temp);
	}
	
	/// <summary>
	/// Tweens the given object from the template's local position to 50 units above it over 2
	/// seconds; a template at local y 100 gives a rise from 100 to 150.
	/// </summary>
	void TPosition(GameObject tem)
	{
		TweenPosition tweenpo = tem.AddComponent<TweenPosition>();
		tweenpo.from = eatItemLabel.transform.localPosition;
		tweenpo.to = eatItemLabel.transform.localPosition;
		tweenpo.to.y += 50;
		tweenpo.duration = 2.0f;
	}
}
