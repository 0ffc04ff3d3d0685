/*
 * Wraps Unity's Social API on an object that survives scene loads. At start it signs in the local
 * user and logs the outcome. Through the static dsgc it offers score reporting and the leaderboard
 * screen.
 */
using UnityEngine;

public class DragonStoneGameCenter : MonoBehaviour {

	public static DragonStoneGameCenter dsgc;
	// Use this for initialization
	
	void Awake()
	{
		dsgc = this;
		DontDestroyOnLoad(this);
	}
	
	void Start () 
	{
		Social.localUser.Authenticate( success => 
		{
			if (success) 
			{
				Debug.Log ("Authentication successful");
				// Builds and logs the user's name, id and underage flag only after a successful
				// sign-in.
				string userInfo = "Username: " + Social.localUser.userName + 
					"\nUser ID: " + Social.localUser.id + 
						"\nIsUnderage: " + Social.localUser.underage;
						Debug.Log (userInfo);
			}
			else
			{
				Debug.Log ("Authentication failed");
			}
		}); 
	}
	
	public void ReportScore(long score, string leaderboardID)
	{
		Debug.Log ("Reporting score " + score + " on leaderboard " + leaderboardID);
		// The callback only logs success or failure; the caller gets no result back.
		Social.ReportScore(score,leaderboardID, (bool success) => { Debug.Log(success ? "Reported score successfully" : "Failed to report score"); } );
	}
	
	public void showLeaderboardUI()
	{
		Social.ShowLeaderboardUI();
	}
	
}
