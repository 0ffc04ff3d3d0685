/*
 * When a collider tagged "bullet" enters and the dragon state is not die, shows and plays the
 * first child's hit animation and plays the body-hit sound, hiding the child again once its clip
 * completes.
 */
using UnityEngine;

public class BodyHitSound : MonoBehaviour {
	public tk2dAnimatedSprite tk;
	void Start () {
		tk = transform.GetChild(0).gameObject.GetComponent<tk2dAnimatedSprite>();
		tk.gameObject.active = false;
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "bullet")
		{
			if(FaceChange.fc._dragonsteate != FaceChange.dragonstate.die)
			{
				tk.gameObject.active = true;
				tk.Play();
				tk.animationCompleteDelegate = HitCompleteDelegate;
				SoundManager.sm.PlayBodyHit();
			}
			
		}
	}
	
	void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
	{
		sprite.gameObject.active = false;
	}
}
