/*
 * Picks this body segment's sprite each frame from the direction of the HaedMove object's
 * movement, using four sprite ids resolved by name in Start. The diagonal, side and top sprites
 * are mirrored with FlipX and FlipY to face the other directions.
 */
using UnityEngine;

public class Dragon5Move : MonoBehaviour {
	public Transform target;
	HaedMove haedm;
	tk2dSprite sprite;
	public string body45;
	public string bodyside;
	public string bodytop;
	public string bodydown45;
	
	private int body45Num;
	private int bodysideNum;
	private int bodytopNum; 
	private int body45downNum;
	
	public Vector3 direction = Vector3.zero;
	private Vector3 nor = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		haedm = (HaedMove)FindObjectOfType(typeof(HaedMove));
		sprite = GetComponent<tk2dSprite>();
		 // The sprite names are resolved to ids once here, so Update only compares integers.
		 body45Num = sprite.GetSpriteIdByName( body45 );	
		 bodysideNum = sprite.GetSpriteIdByName( bodyside );	
		 bodytopNum = sprite.GetSpriteIdByName( bodytop );	
		 body45downNum =  sprite.GetSpriteIdByName( bodydown45 );	
	}
	
	/// <summary>
	/// Assigns only on change, so a steady direction leaves the current sprite untouched.
	/// </summary>
	private void BodyChange(int num){
		if(sprite.spriteId != num)
			sprite.spriteId = num;
	}
	
	void CharFace(){
		// A zero movement normalises to zero, matches no branch and keeps the previous sprite.
		nor = haedm.movement.normalized;
		
		// Branches are tried in order and the first match wins. Movement (3,3) normalises to about
		// (0.71,0.71) and gives the up-right diagonal. Here scale.x and scale.y are kept positive.
		if(nor.x > 0.2f && nor.y > 0.2f){
			BodyChange(body45Num);
			
			if(sprite.scale.x < 0 )
				sprite.FlipX();
			if(sprite.scale.y < 0 )
				sprite.FlipY();
			
		}else if(nor.x > 0.3f  && nor.y <= 0.2f && nor.y >= -0.2f){
			// A normalised x between 0.2 and 0.3 with a flat y matches no branch, so the last
			// sprite stays.
			BodyChange(bodysideNum);
			
			if(sprite.scale.x < 0 )
				sprite.FlipX();
			if(sprite.scale.y < 0 )
				sprite.FlipY();
		}else if(nor.x < -0.3f  && nor.y <= 0.2f && nor.y >= -0.2f){
			// Left-facing cases keep scale.x negative, flipping only when the sign is positive.
			BodyChange(bodysideNum);
			
			if(sprite.scale.x > 0 )
				sprite.FlipX();
			if(sprite.scale.y < 0 )
				sprite.FlipY();
		}else if(nor.x < -0.2f  && nor.y > 0.2f){
			BodyChange(body45Num);
			
			if(sprite.scale.x > 0 )
				sprite.FlipX();
			if(sprite.scale.y < 0 )
				sprite.FlipY();
		}
		else if(nor.x < 0.2f && nor.x > -0.2f && nor.y > 0.2f){
			// Nearly vertical movement uses the top sprite for both directions, with scale.y
			// positive for up and negative for down.
			BodyChange(bodytopNum);
			if(sprite.scale.y < 0 )
				sprite.FlipY();
		}else if(nor.x < 0.2f && nor.x > -0.2f && nor.y < -0.2f){
			BodyChange(bodytopNum);
			if(sprite.scale.y > 0 )
				sprite.FlipY();
		}else if(nor.x < -0.2f && nor.y < -0.2f){
			// The lower diagonals use their own sprite with scale.y kept positive, so only x is
			// mirrored between left and right.
			BodyChange(body45downNum);
			
			if(sprite.scale.x > 0 )
				sprite.FlipX();
			if(sprite.scale.y < 0 )
				sprite.FlipY();
		}else if(nor.x > 0.2f && nor.y < -0.2f){
			BodyChange(body45downNum);
			
			if(sprite.scale.x < 0 )
				sprite.FlipX();
			if(sprite.scale.y < 0 )
				sprite.FlipY();
		}
	}
	
	void RotationValue(int y ,int z) {
		
	}
	
	
	void CurrentState(int nomalNum, int fireNum, int hitNum, int hitFireNum){
	}
	// Update is called once per frame
	void Update () {
		
		CharFace();
	}

	void SpriteID (int SpriteId_number) {
		
		
	}
	


}
