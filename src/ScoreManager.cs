/*
 * Stores a score under the PlayerPrefs key scorepoint, creating it as 0 on first run.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager scoremanager;
	public int scorePoint;
	// Use this for initialization
	void Awake () 
	{
		scoremanager = this;
	}
	
	void Start () 
	{
		if(!PlayerPrefs.HasKey("scorepoint"))
		{
			PlayerPrefs.SetInt("scorepoint",0);
			scorePoint = 0;
		}
		
		else
		{
			scorePoint = PlayerPrefs.GetInt("scorepoint");
		}
	}
	
	public void ScoreUp(int score)
	{
		// Replaces the stored score with the given value rather than adding to it. scorePoint is
		// not updated here, so CurScore reads the saved value instead.
		PlayerPrefs.SetInt("scorepoint",score); 
	}
	
	public int CurScore()
	{
		return PlayerPrefs.GetInt("scorepoint");
	}
}
