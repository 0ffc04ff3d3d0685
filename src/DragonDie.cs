/*
 * Runs the dragon's death, game-over and stage-clear sequences over the segments in body.
 * DragonDieContinue blows up and hides each segment, then shows them again and refills energy.
 * Update slides the last segment right, and the segments blink until the camera is reached.
 * Afterwards the camera is reattached and play resumes after more blinking. The ismove flag is
 * shared: the coroutine sets it and Update clears it to end the first blink loop.
 */
using UnityEngine;
using System.Collections;

public class DragonDie : MonoBehaviour {
	public GameObject[] body = null;
	public GameObject exlpo = null;
	private int inblink = 0;
	private bool ismove = false;
	public GameObject GameOverObject = null;
	public GameObject ClearObject = null;
	public Transform CameraPos = null;
	public AudioClip Dragon_Die_Sound = null;
	private GameObject nullGameObject = null;
	
	
	
	void Start () {
		nullGameObject = GameObject.FindWithTag("null").gameObject;
	}
	

	/// <summary>
	/// Starts the death sequence as a coroutine, so the caller returns at once.
	/// </summary>
	public void Die()
	{	
		StartCoroutine( DragonDieContinue() );
	}
	
	

	
	
	IEnumerator ClearMethed() {


		
		// Enemies are listed before AllDestroy is sent, and the null check skips any already gone
		// by the time their turn comes; one enemy explodes per frame.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

		yield return null;
		GameObject.Find("EnemyManager").SendMessage("AllDestroy");
		for(int a =0; a < enemies.Length; a++)
		{
			 if(enemies[a] != null)
			{
				  enemies[a].SendMessage("ExploEffect", 10, SendMessageOptions.DontRequireReceiver);
				 yield return null;
			}
				
		}
		yield return new WaitForSeconds(3.0f);
		SoundManagerBack.sm.PlayStageClear();
		Instantiate(ClearObject);
		// Opens the stage after the current one; stage five or any other value opens nothing.
		if(GameStageManager.gsm.sn == GameStageManager.StageNumber.stage1)
			GameStageManager.gsm.Stage2Open();
		else if(GameStageManager.gsm.sn == GameStageManager.StageNumber.stage2)
			GameStageManager.gsm.Stage3Open();
		else if(GameStageManager.gsm.sn == GameStageManager.StageNumber.stage3)
			GameStageManager.gsm.Stage4Open();
		else if(GameStageManager.gsm.sn == GameStageManager.StageNumber.stage4)
			GameStageManager.gsm.Stage5Open();
			
		
			
	}
	
	/// <summary>
	/// Runs in one frame: every segment gets an explosion at its position, then is deactivated and
	/// shifted 190 units left.
	/// </summary>
	public void OverMethed() {
		Camera.mainCamera.transform.parent = null;
		GameSceneManager.gsm._gamestate = GameSceneManager.GameState.gameover;
		for(int a = 0; a < body.Length; a++)
		{
			GameObject temp = (GameObject)Instantiate(exlpo, body[a].transform.position , body[a].transform.rotation );
			temp.GetComponent<tk2dAnimatedSprite>().animationCompleteDelegate = Del;
			body[a].active = false;
			body[a].transform.position = new Vector3(body[a].transform.position.x - 190 , body[a].transform.position.y , body[a].transform.position.z);
			
		}
		Instantiate(GameOverObject);
		

	}
	
	void Update () {
		if(!ismove)
			return ;
		
		// Moves the last segment right by 50 units a second until its x reaches the camera's x;
		// clearing ismove then ends the blink loop in DragonDieContinue.
		if(Camera.mainCamera.transform.position.x > body[body.Length -1].transform.position.x)
		{
			float distance = 50 * Time.deltaTime;
			body[body.Length-1].transform.Translate(Vector3.right * distance);
		}else
			ismove = false;
		
	}
	
	/// <summary>
	/// Explosions destroy themselves when their animation completes.
	/// </summary>
	void Del(tk2dAnimatedSprite sprite, int clipId)
	{
		Destroy(sprite.gameObject);
	}
	
	
	IEnumerator DragonDieContinue() {
		GameSceneManager.gsm._gamestate = GameSceneManager.GameState.dragondie;
		Camera.mainCamera.transform.parent = null;
		yield return new WaitForSeconds(1.0f);
		SoundManager.sm.audio.PlayOneShot(Dragon_Die_Sound);
		for(int a = 0; a < body.Length; a++)
		{
			GameObject temp = (GameObject)Instantiate(exlpo, body[a].transform.position , body[a].transform.rotation );
			temp.GetComponent<tk2dAnimatedSprite>().animationCompleteDelegate = Del;
			body[a].renderer.enabled = false;
			// Segments are shifted 160 units left, except index 5 when DragonNumber is 5, which
			// stays in place.
			if(FaceChange.fc.DragonNumber != 5)
			{
				body[a].transform.position = new Vector3(body[a].transform.position.x - 160 , body[a].transform.position.y , body[a].transform.position.z);
			}else
			{
				if(a != 5)
				{
					body[a].transform.position = new Vector3(body[a].transform.position.x - 160 , body[a].transform.position.y , body[a].transform.position.z);
					
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return new WaitForSeconds(0.5f);
		for(int a = 0; a < body.Length; a++)
		{
			body[a].renderer.enabled = true;
		
			yield return null;
		}
		
		
		yield return new WaitForSeconds(0.5f);
		FaceChange.fc.EnegeFull();
		body[body.Length -1].SendMessage("SliderUpdate");
		ismove = true;
		// Each pass toggles every segment's renderer, one per frame, then waits 0.1 seconds.
		while(ismove)
		{
			
			for(int a = 0; a < body.Length; a++)
			{
				body[a].renderer.enabled = !body[a].renderer.enabled;
				yield return null;
			}
			yield return new WaitForSeconds(0.1f);
		}
		yield return null;
		// Snaps the camera to CameraPos on x and y, keeping its own z, and parents it there so it
		// follows.
		Camera.mainCamera.transform.position = new Vector3(CameraPos.position.x , CameraPos.position.y , Camera.mainCamera.transform.position.z);
		Camera.mainCamera.transform.parent = CameraPos;
		GameSceneManager.gsm._gamestate = GameSceneManager.GameState.play;
		
		
		// Only passes that leave the last segment visible count, and each pass flips it, so about
		// 40 passes run before inblink reaches 20.
		while(inblink < 20)
		{
			
		
			for(int a = 0; a < body.Length; a++)
			{
				body[a].renderer.enabled = !body[a].renderer.enabled;
				yield return null;
			}
			if(body[body.Length -1].renderer.enabled == true)
				inblink++;
			yield return new WaitForSeconds(0.1f);
		}
		yield return null;
		// Reset so the next death gets a full blink count.
		inblink = 0;
		FaceChange.fc._dragonsteate = FaceChange.dragonstate.nomal;
		yield return null;
			
	}
	
	private void NullSend()
	{
		nullGameObject.SendMessage("RoopStartRed");
	}
	
	private void NullStopSend()
	{
		nullGameObject.SendMessage("RoopStopRed");
	}
}
