/*
 * Moves a boss bomb straight down while the game is in play and resolves its first trigger
 * contact. It is destroyed on any contact. Hitting the player plays sounds, shows an effect image
 * and sends HitSend with hitDamage. Any other contact shows the normal effect instead.
 */
using UnityEngine;
using System . Collections;


public class Stage2MidBossMissile : MonoBehaviour {
	
	public float downSpeed = 30f;
	public AudioClip nuclearAudio;
	
	public int hitDamage = 30;

	public GameObject NormalEffect;
	public GameObject EffectImage;
	
	// Update is called once per frame
	void Update () {
		if(GameSceneManager.gsm._gamestate == GameSceneManager.GameState.play ){
			transform.Translate(Vector3.down*Time.deltaTime*downSpeed);
		}
	}
	
	void OnTriggerEnter (Collider col){
		// A "fire" collider is shot down: it is deactivated, and the bomb is destroyed with its
		// normal effect.
		if(col.tag == "fire"){
			if(NormalEffect != null) {Instantiate(NormalEffect, transform.position, NormalEffect.transform.rotation); }
			col.gameObject.active = false;
			Destroy(gameObject);
		}
		else if(col.tag =="Player"){
			if(nuclearAudio != null) {SoundManager.sm.audio.PlayOneShot(nuclearAudio); }	
			SoundManager.sm.PlayPlayerHit();
			if(EffectImage != null) {
				// The effect is placed 4 units lower in z than the bomb.
				Instantiate(EffectImage, new Vector3(transform.position.x,transform.position.y,transform.position.z - 4),EffectImage.transform.rotation);
			}
			// DontRequireReceiver keeps this from logging an error if the collider has no HitSend
			// handler.
			col.SendMessage("HitSend",hitDamage,SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
		else{
			if(NormalEffect != null) {Instantiate(NormalEffect, transform.position, NormalEffect.transform.rotation); }

			Destroy(gameObject);
		}
	}
	
}
