/*
 * Keeps the life count on a static instance that survives scene loads, and saves it under the
 * PlayerPrefs key life. The starting value on first run is 2.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {

	int life;
	public static LifeManager lm;
	// Use this for initialization
	void Awake() 
	{
		DontDestroyOnLoad(this);
		lm = this;
	}
	void Start () 
	{
		if(!PlayerPrefs.HasKey("life"))
		{
			PlayerPrefs.SetInt("life",2);
		}
		
		life = PlayerPrefs.GetInt("life");
	}
	
	public void DecreasLife()
	{
		life--;
		
		// The count is floored at zero: a decrease from 0 stores 0 again.
		if(life < 0 )
		{
			life = 0;
			PlayerPrefs.SetInt("life",0);
		}
		else
		{
			PlayerPrefs.SetInt("life",life);
		}
	}
	
	public void IncreaseLife()
	{
		life ++;
		PlayerPrefs.SetInt("life",life);
	}
	
	/// <summary>
	/// Adds the given amount and saves it. No floor is applied here.
	/// </summary>
	public void IncreaseLife(int increasecoin)
	{
		life += increasecoin;
		PlayerPrefs.SetInt("life",life);
	}
	
	public int CurrentLife()
	{
		return life;
	}
}
