/*
 * Holds the current game state on a static instance, gsm, that other scripts read and set.
 */
using UnityEngine;

public class GameSceneManager : MonoBehaviour {
	
	public enum GameState
	{
		standby,
		play,
		pause,
		playbomb,
		gameover,
		dragondie,
		clear,
		none
	};
	
	public GameState _gamestate;
	
	public static GameSceneManager gsm;
	
	void Awake()
	{
		gsm = this;
	}
}
