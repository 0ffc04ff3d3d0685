/*
 * Tracks the player dragon's energy and its hit and fire state, and chooses the dragon's sprite
 * and rotation from HaedMove's movement. Awake publishes the shared instance fc. Start resolves
 * sprite ids by name and caches the spark child and the object tagged slider. Each frame, Update
 * sets the sprite and rotation from the current heading when the fire button is up; while it is
 * held, only the sprite is set, from the last heading. Update then advances the timed hit and fire
 * states. HitSend applies damage, starts the blink and spark, and reports low energy, death or
 * game over to the parent, while LifeUp restores energy.
 */
using UnityEngine;
using System.Collections;

public class FaceChange : MonoBehaviour {
	
	public static FaceChange fc;
	
	public int DragonNumber;
	
	public enum dragonstate
	{
		nomal=0,
		hit,
		fire,
		hitfire,
		die,
		none
	}
	/// <summary>
	/// HitSend moves nomal or fire to hit, and Update returns hit to nomal, hitfire to fire and
	/// fire to nomal after hitTimedefult seconds; die is set when a life is lost.
	/// </summary>
	public dragonstate _dragonsteate = dragonstate.nomal;
	
	public HaedMove haedm;
	public float Enege = 100;
	public GameObject Tk2dSpriteGameObject;
	public tk2dSprite tk2d;
	public string nomal45;
	public string nomalSide;
	public string nomalTop;
	public int _nomal45;
	int _nomalSide;
	int _nomalTop;
	
	public string hit45;
	public string hitSide ;
	public string hitTop;
	int _hit45;
	int _hitSide;
	int _hitTop;
	
	
	public string fire45;
	public string fireSide;
	private int _fire45;
	private int _fireSide;
	

	
	public string hitFire45;
	public string hitFireSide;
	private int _hitFire45;
	private int _hitFireSide;
	
	public int bombCount = 2;//봄탄 개수
	
	private Vector3 rotationValue =Vector3.zero;
	/// <summary>
	/// Remaining time of the current hit or fire period; it is reset to hitTimedefult each time a
	/// period ends.
	/// </summary>
	private float hitTime =1;
	public float hitTimedefult = 1;
	/// <summary>
	/// Last normalized heading; NonCharFace3 reads it without refreshing it.
	/// </summary>
	private Vector3 nor = Vector3.zero;
	
	GameObject hitSparking;
	tk2dAnimatedSprite hitani;
	
	GameObject sendtarget;
	
	public int DragonDefence;
	public int DragonAttack;
	
	/// <summary>
	/// Energy as of Start; it is the ceiling for LifeUp and the value EnegeFull restores.
	/// </summary>
	private float fristEnege;
	/// <summary>
	/// hitbool asks for a blink, hitone marks a blink as running so only one Ren starts, and red
	/// records that the low-energy NullSend was already sent.
	/// </summary>
	private bool hitbool;
	private bool hitone;
	private bool red;
	
	void Awake()
	{
		fc = this;
	}
	
	
	void Start () {
		if(Tk2dSpriteGameObject == null)
		{
			tk2d = GetComponent<tk2dSprite>();
		}else{
			tk2d = Tk2dSpriteGameObject.GetComponent<tk2dSprite>();
		}
		haedm = GetComponent<HaedMove>();
		fristEnege = Enege;
		_nomal45 = tk2d.GetSpriteIdByName(nomal45);
		_nomalSide = tk2d.GetSpriteIdByName(nomalSide);
		_nomalTop = tk2d.GetSpriteIdByName(nomalTop);
		
		_hit45 = tk2d.GetSpriteIdByName(hit45);
		_hitSide = tk2d.GetSpriteIdByName(hitSide);
		_hitTop = tk2d.GetSpriteIdByName(hitTop);
		
		
		_fire45 = tk2d.GetSpriteIdByName(fire45);
		_fireSide = tk2d.GetSpriteIdByName(fireSide);
		

	
		_hitFire45 = tk2d.GetSpriteIdByName(hitFire45);
		_hitFireSide = tk2d.GetSpriteIdByName(hitFireSide);
		
		hitSparking = transform.Find("Spark").gameObject;
		hitani = hitSparking.GetComponent<tk2dAnimatedSprite>();
		// The spark starts hidden; HitSend shows it and HitDeleate hides it again.
		hitSparking.active=false;
		
		sendtarget = GameObject.FindWithTag("slider").gameObject;
		hitTime =hitTimedefult;
	}
	public void EnegeFull()
	{
		Enege=fristEnege;
	}
	
	
	void Update () {
		
		// While the fire button is held the rotation stays fixed and only the sprite follows the
		// state.
		if(!UIFireButtonNew.ufbn.clickbutton)
			CharFace3();
		else
			NonCharFace3();
		
		// Fire also times out, so after hitTimedefult seconds it falls back to nomal.
		if(_dragonsteate==dragonstate.hit || _dragonsteate==dragonstate.hitfire || _dragonsteate==dragonstate.fire)
		{
			hitTime -=Time.deltaTime;
			if(hitbool)
			{
				if(!hitone)
				{
					hitone=true;
					StartCoroutine(Ren());
				}
			}
			
			// Clearing hitone ends the Ren loop at its next wake, and the renderer is forced back
			// on so the blink cannot leave the dragon hidden.
			if(hitTime <0)
			{
				hitone=false;
				hitbool = false;
				
				if(Tk2dSpriteGameObject == null)
				{
					renderer.enabled = true;
				}else{
				Tk2dSpriteGameObject.renderer.enabled = true;
				}
				
				hitTime =hitTimedefult;
				if(_dragonsteate==dragonstate.hit)
					_dragonsteate = dragonstate.nomal;
				else if(_dragonsteate==dragonstate.hitfire)	
					_dragonsteate =dragonstate.fire;
				else if(_dragonsteate==dragonstate.fire)
					_dragonsteate =dragonstate.nomal;
			}
		}
	}
	
	IEnumerator Ren()
	{
		// Toggles visibility every 0.2 s, so a 1 s hit gives about five toggles. The loop test
		// runs after each wait, so a cleared hitone exits without another toggle.
		while(hitone)
		{
			if(Tk2dSpriteGameObject == null)
			{
				renderer.enabled = !renderer.enabled;
			}else{
			Tk2dSpriteGameObject.renderer.enabled = !Tk2dSpriteGameObject.renderer.enabled;
			}
			yield return new WaitForSeconds(0.2f);
		}
		
		
	}
	
	void SpriteID(int SpriteId_number)
	{
		if(tk2d.spriteId !=SpriteId_number)
		{
			tk2d.spriteId = SpriteId_number;
		}
	}
	
	void CurrentState(int nomalNum,int fireNum,int hitNum,int hitFireNum)
	{
		// die shows the normal sprite, and none writes nothing so the current sprite stays. Top
		// views pass the normal top id for fire because only 45 and side fire sprites are named.
		switch (_dragonsteate) {
		case dragonstate.nomal:
			SpriteID(nomalNum);
			break;
		case dragonstate.fire:
			SpriteID(fireNum);
			break;
		case dragonstate.hit:
			SpriteID(hitNum);
			break;
		case dragonstate.hitfire:
			SpriteID(hitFireNum);
			break;
		case dragonstate.die:
			SpriteID(nomalNum);
			break;
		}
	}
	
	void NonCharFace3()
	{
	// Uses the same sector tests as CharFace3 but only changes the sprite, leaving the rotation
	// where CharFace3 last set it.
	if(nor.y>=0.5f && nor.x <0.5f)
	{
		if(nor.x <=0.2f && nor.x>=-0.2f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
		}else if(nor.x >0.2f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
		}else if(nor.x <-0.2f && nor.x >-0.5f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
		}else if(nor.x <=-0.5f)
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
		}
	}else if(nor.x>=0.5f && nor.y <0.5f)
		{
			if(nor.y >0.2f)
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
		}else if(nor.y <=0.2f  && nor.y >=-0.2f)
		{
			CurrentState(_nomalSide,_fireSide,_hitSide,_hitFireSide);		
		}else if(nor.y <-0.2f && nor.y >-0.5f)
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
		}else if(nor.y <=-0.5f)
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
		}
		}


	if(nor.x <=-0.5f)
	{
		if(nor.y <=-0.5f){
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
		}
		
		else if(nor.y <-0.2f && nor.y >-0.5f){
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
		}		
		
		else if(nor.y <=0.2f  && nor.y >=-0.2f){
			CurrentState(_nomalSide,_fireSide,_hitSide,_hitFireSide);
		}		
		
		else if(nor.y >0.2f &&nor.y <0.5f){
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
		}
	}
	else if(nor.y<=-0.5f)
	{
		
		
		if(nor.x <=0.2f && nor.x>=-0.2f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
		}else if(nor.x <-0.2f && nor.x >-0.5f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
		}else if(nor.x >0.2f && nor.x <0.5f )
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
		}
		
	}else if(nor.x>=0.5f && nor.y >=0.5f)
	{
		CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
	}
	
	}
	
	void CharFace()
		
	{
		// Uses eight 45° sectors with ±0.2 thresholds: Y rotation 180 mirrors rightward headings
		// and Z tilts the sprite toward the heading.
		nor= haedm.movement.normalized;
		
		
		if(( nor.x>0.2f && nor.y>0.2f))
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
			RotationValue(180,315);
		}else if(nor.x > 0.3f && nor.y <=0.2f  && nor.y >=-0.2f)
		{
			CurrentState(_nomalSide,_fireSide,_hitSide,_hitFireSide);
			RotationValue(180,0);
		}else if(nor.x < -0.3f && nor.y <=0.2f  && nor.y >=-0.2f)
		{
			CurrentState(_nomalSide,_fireSide,_hitSide,_hitFireSide);	
			RotationValue(0,0);
		}else if(nor.x <-0.2f && nor.y >0.2f)
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
			RotationValue(0,315);
		}else if(nor.x <0.2f && nor.x >-0.2f && nor.y >0.2f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
			RotationValue(0,270);
		}else if(nor.x <0.2f && nor.x >-0.2f && nor.y <-0.2f)
		{
			CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
			RotationValue(0,90);
		}else if(nor.x < -0.2f && nor.y <-0.2f )
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
			RotationValue(0,45);
		}else if(nor.x >0.2f && nor.y <-0.2f )
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
			RotationValue(180,45);
		}
		transform.eulerAngles = rotationValue;	
	}
	
	void CharFace3()
		
	{
		nor= haedm.movement.normalized;
		
		// Uses finer sectors in 22.5° steps. For example, (0.3, 0.95) enters this block through
		// the x > 0.2 branch and gives the top sprite at rotation (0, 247.5).
		if(nor.y >=0.5f && nor.x <0.5f)
		{
			
			if(nor.x <=0.2f && nor.x>=-0.2f)
			{
				CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
				RotationValue(0,270);
			}else if(nor.x >0.2f)
			{
				CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
				RotationValue(0,247.5f);
			}else if(nor.x <-0.2f && nor.x >-0.5f)
			{
				CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
				RotationValue(0,292.5f);
			}else if(nor.x <=-0.5f)
			{
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
				RotationValue(0,315);
			}
		}else if(nor.x>=0.5f && nor.y <0.5f)
		{
			if(nor.y >0.2f)
			{
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
				RotationValue(180,337.5f);
			}else if(nor.y <=0.2f  && nor.y >=-0.2f)
			{
				CurrentState(_nomalSide,_fireSide,_hitSide,_hitFireSide);		
				RotationValue(180,0);
			}else if(nor.y <-0.2f && nor.y >-0.5f)
			{
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
				RotationValue(180,22.5f);
			}else if(nor.y <=-0.5f)
			{
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);		
				RotationValue(180,45);
			}
		}
	
	
		// This second chain runs after the first and covers left, down and up-right headings. For
		// example, (0.707, 0.707) fails both first tests and lands in the final branch with the 45
		// sprite at (180, 315). A zero heading from an idle joystick matches nothing, so the last
		// facing is kept.
		if(nor.x <=-0.5f)
		{
			if(nor.y <=-0.5f){
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
				RotationValue(0,45);
			}
			
			else if(nor.y <-0.2f && nor.y >-0.5f){
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
			RotationValue(0,22.5f);
			}		
			
			else if(nor.y <=0.2f  && nor.y >=-0.2f){
				CurrentState(_nomalSide,_fireSide,_hitSide,_hitFireSide);
				RotationValue(0,0);
			}		
			
			else if(nor.y >0.2f &&nor.y <0.5f){
				CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
				RotationValue(0,337.5f);
			}
		}
		else if(nor.y<=-0.5f)
		{
			
			
			if(nor.x <=0.2f && nor.x>=-0.2f)
			{
				CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
				RotationValue(0,90);
			}else if(nor.x <-0.2f && nor.x >-0.5f)
			{
				CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);	
				RotationValue(0,67.5f);
			}else if(nor.x >0.2f && nor.x <0.5f )
			{
				CurrentState(_nomalTop,_nomalTop,_hitTop,_hitTop);		
				RotationValue(0,112.5f);
			}
			
		}else if(nor.x>=0.5f && nor.y >=0.5f)
		{
			CurrentState(_nomal45,_fire45,_hit45,_hitFire45);
			RotationValue(180,315);
		}
		transform.eulerAngles = rotationValue;	
	}
	
	
	void RotationValue (int y , float z)
	{
		// X stays at zero; only yaw and tilt are set.
		rotationValue.y = y;
		rotationValue.z = z;
	}
	
	
	void HitSend(int damage){
		// Hits in hit, hitfire or die are ignored, so the dragon cannot take damage again until
		// the hit period ends.
		if( _dragonsteate == dragonstate.nomal || _dragonsteate == dragonstate.fire)
		{ 
		hitbool=true;
		_dragonsteate = dragonstate.hit;
		
		Vector3 pos = hitSparking.transform.position;
		pos.z =-1;
		hitSparking.transform.position = pos;
		hitSparking.active=true;
			
			hitani.Play();
			// The callback hides the spark once its animation finishes.
			hitani.animationCompleteDelegate = HitDeleate;
			
		SoundManager.sm.PlayPlayerHit();
		// Energy change = (2*defence - 10) * (int)(damage*0.1). With defence 2 and damage 20, that
		// is (4-10)*2 = -12; a defence above 5 would heal instead.
		int enegeChange = (DragonDefence * 2 - 10) * (int)(damage * 0.1f);
		Enege+=enegeChange;
		// The red flag makes NullSend go out only once, until LifeUp raises energy above 10.
		if(Enege <= 10 && !red)
		{
			red = true;
			transform.parent.SendMessage("NullSend");
		}
		if(Enege <=0)
			{
			transform.parent.SendMessage("NullStopSend");
				// With lives left, the parent gets Die and one life is spent; energy is not
				// refilled here, since EnegeFull does that. With no lives left, the game enters
				// dragondie and the parent gets OverMethed.
				if(LifeManager.lm.CurrentLife() >0)
				{
					transform.parent.SendMessage("Die");
					_dragonsteate =dragonstate.die;
					LifeManager.lm.DecreasLife();
					UILifeDisplay.uld.LabelUpdate();
				}else{
					GameSceneManager.gsm._gamestate = GameSceneManager.GameState.dragondie;
					transform.parent.SendMessage("OverMethed");
				}
			
			}
			
		SliderUpdate();
		}
		
		
	}
	
	void LifeUp(int up)
	{
		
		// Adds only while below the starting energy and then clamps to it; for example, with a
		// start of 100, 95 + 20 gives 115, which is clamped to 100.
		if(fristEnege>Enege)
			Enege+= up;
		if(Enege>fristEnege)
			Enege=fristEnege;
		if(Enege > 10)
		{
			red=false;
			// NullStopSend goes out on every call that leaves energy above 10, not only when red
			// was set.
			transform.parent.SendMessage("NullStopSend");
		}
			SendMessage("SliderUpdate");
			
	}
	void HitDeleate(tk2dAnimatedSprite sprite , int clipId)
	{
		hitSparking.active=false;
	}
	 void SliderUpdate()
	{
		// Notifies the object tagged slider that Start cached.
		sendtarget.SendMessage("SliderValueUpdate");	
	}
	
	
	
}
