/*
 * Keeps the bomb count in memory and mirrors it to PlayerPrefs under the key held in bombstring.
 * The one live instance is shared through the static bm field. Start seeds the key with 2 on first
 * run and then loads it, and every change is written back at once.
 */
using UnityEngine;

public class BombManager : MonoBehaviour {
	
	private int bomb;
	
	public static BombManager bm;
	
	string bombstring ="bomb";
	
	void Awake () {		
		// bm is set in Awake so other scripts can reach it from their own Start, but bomb reads 0
		// until this Start has loaded the saved value.
		DontDestroyOnLoad(this);
		bm = this;		
	}
	
	// Use this for initialization
	void Start () {
		
		if(!PlayerPrefs.HasKey(bombstring))
		{
			PlayerPrefs.SetInt(bombstring, 2);
		}
		
		bomb = PlayerPrefs.GetInt(bombstring);
	}
	
	public void DecreaseBomb(int dlife){
		// A spend that would go below zero is dropped whole: with 1 bomb, DecreaseBomb(2) leaves 1
		// and saves nothing.
		int decreaseCal = bomb - dlife;//차감하기

		if(decreaseCal < 0)
            return;
		bomb = decreaseCal;
		PlayerPrefs.SetInt(bombstring, bomb);
	}
		
	public bool isDecreaseBomb(int dlife){
		int decreaseCal = bomb - dlife;//차감하기
		if(decreaseCal < 0)
            return false;
		return true;
	}
	
	public void IncreaseBomb(){		
		bomb ++;
		PlayerPrefs.SetInt(bombstring, bomb);		
	}
	
	public void IncreaseBomb(int increasecoin){
		bomb += increasecoin;
		PlayerPrefs.SetInt(bombstring, bomb);
	}
	
	public int CurrentBomb ()
	{
		return bomb;
	}
}
