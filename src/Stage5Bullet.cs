/*
 * Answers Fire and StopFire messages by shooting bullets named bulletName from BulletManager.bm at
 * the player's current position. While firing is on, each shot waits dealyTIme, then launches from
 * the next transform in the position array and wraps the index back to 0.
 */
using UnityEngine;
using System.Collections;

public class Stage5Bullet : MonoBehaviour
{
	public Transform[] position;
	
	Bullet bullet;
	public float bulletSpeed = 20f;
	public int bulletType = 1;
	private int demege;
	public int demegePlayer = 50;
	
	public string bulletName;
	
	private Transform player;
	public float dealyTIme = 0.5f;
	private int count;
	private bool _isfire;
	// Use this for initialization
	void Start ()
	{
		// GetComponentsInChildren includes this object's own transform, so it also serves as a
		// firing point.
		position = GetComponentsInChildren<Transform>();
		player = GameObject.FindWithTag("Player").transform;
		demege = demegePlayer;
	}
	
	void Fire(){
		_isfire = true;
		StartCoroutine("FireChildren");	
	}
	
	void StopFire(){
		_isfire = false;
		// Fire starts FireChildren by name, so this stops it even while it waits out the delay.
		StopCoroutine("FireChildren");
	}
	
	IEnumerator FireChildren(){
		while(_isfire)
		{
			if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play){
				// The wait comes before each shot, so the first bullet leaves dealyTIme seconds
				// after Fire.
				yield return new WaitForSeconds(dealyTIme);
				GameObject t = BulletManager.bm.bulletT(bulletName);
				t.transform.position = position[count].position;
				bullet = t.GetComponent<Bullet>();
				bullet.Bullet_Damage = demege;
				bullet.BulletSetting = bulletType;
				bullet.SpeedSetting = bulletSpeed;
				bullet.TargetMove = player.position;
				count++;
				if(count == position.Length)
					count = 0;
			}
			yield return null;
		}
	}
}
