/*
 * Keeps the coin count in memory, mirrored to PlayerPrefs under "coin", and shares the one live
 * instance through the static cm field. Start seeds the key with 0 on first run and then loads it.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {
	
	private int coin;
	
	public static CoinManager cm;	
	
	void Awake () {		
		
		DontDestroyOnLoad(this);
		cm = this;		
	}
	
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("coin"))
		{
			PlayerPrefs.SetInt("coin", 0);
		}
		
		coin = PlayerPrefs.GetInt("coin");
	}
	
	public void DecreaseCoin(int dcoin){
		int decreaseCal = coin - dcoin;//차감하기

		// A spend larger than the balance changes nothing; isDecreaseCoin runs the same test
		// without spending.
		if(decreaseCal < 0)
            return;
		coin = decreaseCal;
		PlayerPrefs.SetInt("coin", coin);
	}
		
	public bool isDecreaseCoin(int dcoin){
		int decreaseCal = coin - dcoin;//차감하기
		if(decreaseCal < 0)
            return false;
		return true;
	}
	
	public void IncreaseCoin(){		
		coin ++;
		PlayerPrefs.SetInt("coin", coin);		
	}
	
	public void IncreaseCoin(int increasecoin){
		coin += increasecoin;
		PlayerPrefs.SetInt("coin", coin);
	}
	
	public int CurrentCoin ()
	{
		return coin;
	}
}
