using UnityEngine;

/// <summary>
/// The coin label of the menu; DragonShopManager refreshes it after each click.
/// </summary>
public class UIMainCoinDisplay : MonoBehaviour {

	public static UIMainCoinDisplay ucd;
	
	UILabel label;
	
	void Awake () {
		ucd = this;
		label = GetComponent<UILabel>();
	}
	
	// CoinManager reads its count in its own Start, so it must sit earlier in the scene.
	void Start () {
		DisPlayCoinUpdate();
	}
	
	public void DisPlayCoinUpdate () {
		label.text = CoinManager.cm.CurrentCoin().ToString();
	}
}
