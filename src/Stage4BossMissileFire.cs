/*
 * Cycles fireball shots through the transforms under this object while firing is on. Fire and
 * StopFire start and stop FireChildren by name. Each pass in the play state waits dealyTIme, then
 * places ThGunManamger.tgm.FireBall at the next position and aims it at the player.
 */
using UnityEngine;
using System.Collections;

public class Stage4BossMissileFire : MonoBehaviour {

	public Transform[] position;
	public string bulletName;
	public float bulletSpeed = 20f;
	public int bulletType = 1;
	public int demegePlayer = 50;
	public float dealyTIme = 0.5f;

	private Bullet bullet;
	private int demege;
	private Transform player;
	private int count;

	private bool _isfire;
	// Use this for initialization
	void Start () {
		// GetComponentsInChildren includes this object's own transform, so with three children
		// count cycles from 0 to 3.
		position = GetComponentsInChildren<Transform>();
		player = GameObject.FindWithTag("Player").transform;
		demege = demegePlayer;
	}

	private void Fire()
	{
		_isfire = true;
		StartCoroutine("FireChildren");
	}

	private void StopFire()
	{
		_isfire = false;
		StopCoroutine("FireChildren");
	}

	private IEnumerator FireChildren()
	{	
		while(_isfire)
		{
			if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play)
			{
				yield return new WaitForSeconds(dealyTIme);
				GameObject t = ThGunManamger.tgm.FireBall;
				t.transform.position = position[count].position;
				bullet = t.GetComponent<Bullet>();
				bullet.Bullet_Damage = demege;
				bullet.BulletSetting = bulletType;
				bullet.SpeedSetting = bulletSpeed;
				bullet.TargetMove = player.position;
				count ++;
				if(count == position.Length)
				{
					count = 0;
				}
			}
			yield return null;
		}

	}


}
