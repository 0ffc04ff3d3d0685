/*
 * Drives level progress from an enemy kill count. Every frame, Update checks whether the current
 * level's kill target is met, then whether level 5 brings the mid-boss and level 10 the boss. Each
 * level-up sends LevelUp to the object tagged teston and drops a cure item above the camera.
 */
using UnityEngine;
using System.Collections;

public class GameLevelManager : MonoBehaviour {

	public static GameLevelManager gamelevel;
	public int _CurrentLevel = 1;
	/// <summary>
	/// Kill targets for levels 1 to 9, read at index _CurrentLevel - 1. For example, level 3 needs
	/// 15 kills. Level 10 stops the lookup, so nine entries cover every read.
	/// </summary>
	public int [] _ForTheNextLevel = new int[]{10,10,15,15,20,20,25,25,30};
	public int _CurrentShootDownEnemy;
	public int _TotalShootDownEnemy;
	
	GameObject TextOn;
	public GameObject MidBoss;
	public GameObject Boss;
	
	bool _isMidboss;
	bool _isBoss;
	public GameObject CureItem;
	
	public GameObject BossPanel;
	
	void Awake()
	{
		gamelevel = this;
		// An object tagged teston must exist in the scene when this Awake runs.
		TextOn = GameObject.FindWithTag("teston").gameObject;
		BossPanel.SetActiveRecursively(false);
		
	}

	void Update () {
		
		Level();
		MidBossC();
		BossC();
		
	}
	
	void BossC()
	{
		if(_isBoss)
		{
			return;
		}
		
		if(_CurrentLevel >= 10)
		{
			// The flag is set before the coroutine starts, so boss music and the boss happen once.
			_isBoss = true;
			SoundManagerBack.sm.PlayBoss();
			StartCoroutine( BossAppear() );
		}
	}
	
	IEnumerator BossAppear()
	{
		// About 6.5 seconds pass between the boss music and the boss spawn: 3.5 seconds before the
		// warning and 3 more before the panel and the spawn.
		yield return new WaitForSeconds(3.5f);
		
		SoundManager.sm.PlayWarning();
		
		TextOn.SendMessage("WarningBossAppear");
		
		yield return new WaitForSeconds(3f);
		
		
		BossPanel.SetActiveRecursively(true);
		
		Instantiate(Boss);
	}
	
	void MidBossC()
	{
		if(_isMidboss)
		{
			return;
		}
		
		if(MidBoss == null)
		{
			return;
		}
		
		// Reached only while MidBoss is assigned. The flag limits it to a single spawn.
		if(_CurrentLevel >= 5)
		{
			_isMidboss = true;
			SoundManager.sm.PlayKillTheDragon();
			Instantiate(MidBoss);
		}
	}
	
	void Level()
	{
		if(_CurrentLevel >= 10)
		{
			return;
		}
		
		if(_CurrentShootDownEnemy >= _ForTheNextLevel [ _CurrentLevel - 1 ])
		{
			_CurrentLevel++;
			// Kills from the finished level move into the total and the counter restarts, so the
			// next level counts from zero.
			_TotalShootDownEnemy += _CurrentShootDownEnemy;
			_CurrentShootDownEnemy = 0;
			
			TextOn.SendMessage("LevelUp");
			// The cure item is placed 60 units above the main camera.
			Instantiate(CureItem,Camera.mainCamera.transform.position + new Vector3 (0,60f,0) ,transform.rotation);
		}
	}
}
