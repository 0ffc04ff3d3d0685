/*
 * While the boss's Stage5BossMvoe state is apper, sends Fire to Weapon once the player is within
 * 10 units horizontally and StopFire once the player is farther away. _isweapon limits this to one
 * message per crossing, and an offset of exactly 10 sends neither.
 */
using UnityEngine;

public class Stage5BossBulletFire : MonoBehaviour
{
	private Transform player;
	public GameObject Weapon;	
	private bool _isweapon;
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindWithTag("Player").transform;
		s4 = GetComponent<Stage5BossMvoe>();
	}
	
	private Stage5BossMvoe s4;
	// Update is called once per frame
	void Update ()
	{
		if(s4.bs != Stage5BossMvoe.bossState.apper)return;
		
		float playerToEnemy = transform.position.x - player.position.x;
		if(!_isweapon && playerToEnemy < 10f && playerToEnemy > -10f){
			_isweapon = true;
			Weapon.SendMessage("Fire");
		}else if(_isweapon){
			if(playerToEnemy > 10f || playerToEnemy < -10f){
				_isweapon = false;
				Weapon.SendMessage("StopFire");
			}
		}
	}
}
