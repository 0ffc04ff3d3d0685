/*
 * Keeps the current stage number on the static gsm and unlocks stages 2 to 5 by storing 1 under
 * the PlayerPrefs keys stage2 to stage5.
 */
using UnityEngine;

public class GameStageManager : MonoBehaviour {

	#region Singletone
	public static GameStageManager gsm;
	#endregion
	
	public enum StageNumber
	{
		stage1,
		stage2,
		stage3,
		stage4,
		stage5,
		nonstage
	}
	
	public StageNumber sn;
	
	void Awake()
	{
		gsm = this;
		// If more than one GameStageManager exists when this Awake runs, this one destroys its own
		// object after logging a warning.
		GameStageManager[] manager = (GameStageManager[])FindObjectsOfType(typeof(GameStageManager));
		
		if(manager.Length > 1)
		{
			Debug.LogWarning("Singletone Error" + name);
			Destroy(gameObject);
		}
		
	}

	public void Stage2Open()
	{
		PlayerPrefs.SetInt("stage2",1);
	}
	
	public void Stage3Open()
	{
		PlayerPrefs.SetInt("stage3",1);
	}
	
	public void Stage4Open()
	{
		PlayerPrefs.SetInt("stage4",1);
	}
	
	public void Stage5Open()
	{
		PlayerPrefs.SetInt("stage5",1);
	}
}
