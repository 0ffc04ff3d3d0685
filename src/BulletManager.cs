/*
 * Pools bullet objects by name. Start publishes the shared instance bm and pre-creates one
 * inactive copy of each of the first three prefabs, so bullet needs at least three entries and
 * callers must wait until Start has run. bulletT hands out an inactive pooled copy or grows the
 * pool with a new one. AllDestroy deactivates every active copy.
 */
using UnityEngine;
using System.Collections;

public class BulletManager : MonoBehaviour {
	
	public static BulletManager bm;
	public GameObject[] bullet;
	public GameObject[] bulletobject;
	
	
	
	void Awake()
	{
		
	}
	
	void Start () {
		bm =this;
		
		
		bulletobject = new GameObject[3];
		
		for(int i=0 ;i <3 ;i++)
		{
			bulletobject[i]= (GameObject)Instantiate(bullet[i],transform.position,transform.rotation);
			// Instantiate adds "(Clone)" to the name; restoring the prefab name lets bulletT find
			// the copy by name.
			bulletobject[i].name = bullet[i].name;
			bulletobject[i].active=false;
			
		}
	}
	
	
	public GameObject bulletT(string bulletname)
	{
		bool bulletActive=false;
		GameObject bull = null;
		for(int i=0 ; i <bulletobject.Length ; i++)
		{
			if(!bulletobject[i].active && bulletobject[i].name == bulletname)
			{	
				bulletActive=true;
				bull = bulletobject[i];
				bull.active=true;
				return bull;
			}
		}
		
		if(!bulletActive)
		{
			for(int a = 0 ; a < bullet.Length ;a ++)
			{
				if(bullet[a].name == bulletname)
				{
					bull = (GameObject)Instantiate(bullet[a]);
					// Grows the array by one slot per new object; the pool never shrinks, so later
					// requests reuse these copies.
					System.Array.Resize(ref bulletobject, bulletobject.Length+1);
					bulletobject[bulletobject.Length-1] =bull;
					bull.name =bullet[a].name;
					bull.active = true;
					return bull;
				}
			}
			
		}
		
		
		bull.active =true;
		return bull;
	}
	
	public void AllDestroy()
	{
		for(int i=0; i < bulletobject.Length ; i++)
		{
			// Copies with children are switched off recursively so the children are hidden too.
			if(bulletobject[i].active)
			{
				
				if(bulletobject[i].transform.childCount>0)
				{
					bulletobject[i].SetActiveRecursively(false);
				}
				else{	
					bulletobject[i].active=false;
				}
			}
		}
	}
	
	
	IEnumerator MemoryFull()
	{
		yield return null;
	}
}
