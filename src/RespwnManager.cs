using UnityEngine;

/// <summary>
/// The enemy waves. While the game is in play it brings a formation (PenDaeMove) every
/// respwnTime seconds around the player, and it keeps the pool of enemies that the formations
/// ask for by name.
/// </summary>
public class RespwnManager : MonoBehaviour {

	public static RespwnManager respwnmanager;
	
	public GameObject[] formation;
	public GameObject[] enemy;
	public GameObject[] enemyobject = new GameObject[0];
	
	public float respwnTime = 4f;
	// Kept within the 200 units at which enemies switch off.
	public float respwnDistance = 120f;
	
	float nextRespwn;
	Transform player;
	
	void Awake () {
		respwnmanager = this;
	}
	
	void Start () {
		player = GameObject.FindWithTag("Player").transform;
		nextRespwn = respwnTime;
	}
	
	void Update () {
		if(GameSceneManager.gsm._gamestate != GameSceneManager.GameState.play)
			return;
		nextRespwn -= Time.deltaTime;
		if(nextRespwn > 0)
			return;
		nextRespwn = respwnTime;
		
		Vector3 pos = Quaternion.Euler(0, 0, Random.Range(0f, 360f)) * Vector3.right * respwnDistance;
		pos += player.position;
		pos.z = 0;
		Instantiate(formation[Random.Range(0, formation.Length)], pos, Quaternion.identity);
	}
	
	/// <summary>
	/// An inactive enemy of that name is handed back still inactive, for the formation to switch
	/// on and ReSet; else a new copy of its prefab is made and kept.
	/// </summary>
	public GameObject EnemyObject (string name) {
		for(int i = 0; i < enemyobject.Length; i++)
		{
			if(!enemyobject[i].active && enemyobject[i].name == name)
				return enemyobject[i];
		}
		
		for(int i = 0; i < enemy.Length; i++)
		{
			if(enemy[i].name == name)
			{
				GameObject newEnemy = (GameObject)Instantiate(enemy[i]);
				newEnemy.name = name;
				System.Array.Resize(ref enemyobject, enemyobject.Length + 1);
				enemyobject[enemyobject.Length - 1] = newEnemy;
				return newEnemy;
			}
		}
		return null;
	}
}
