/*
 * Pools fireball objects made from _fireballPrefab. Start fills the pool with three inactive
 * copies. The FireBall getter hands out the first inactive one, or adds one new copy when all are
 * active, and always returns the object already set active.
 */
using System.Collections;
using UnityEngine;

public class FireBallManager : MonoBehaviour
{	
	public static FireBallManager _fireballmanager;
	
	//Generation Items between New and Restore
	private GameObject[] fireballObjectList;	
	public GameObject _fireballPrefab = null;
		
	void Start ()
	{
		_fireballmanager = this;
		
		fireballObjectList = new GameObject[3];
		for ( int i = 0; i < 3; i++ )
		{
			GameObject tempObject = (GameObject)Instantiate(_fireballPrefab);
			tempObject.active = false;
			fireballObjectList[i] = tempObject;
		}
	}
	

	/// <summary>
	/// Start must have run first, because the pool array is created there.
	/// </summary>
	public GameObject FireBall
	{
		get
		{	
			bool bFind = false;
			GameObject returnObject = null;
			for ( int i = 0; i < fireballObjectList.Length; i++ )
			{
				// An object counts as free only while inactive, so a handed-out fireball stays
				// taken until something deactivates it.
				if (fireballObjectList[i].active == false)
				{
					bFind = true;
					returnObject = fireballObjectList[i];
					break;
					
				}
			}
			
			if (bFind == false)
			{
				returnObject = Instantiate(_fireballPrefab) as GameObject;
				// The pool grows one slot at a time. With three fireballs active, the next call
				// makes a fourth, and the array length becomes 4.
				System.Array.Resize(ref fireballObjectList, fireballObjectList.Length + 1);
				fireballObjectList[fireballObjectList.Length - 1] = returnObject;
			}
			
			returnObject.active = true;
			
			return returnObject;
		}
	}
	
	IEnumerator MemoryFull()
	{
		for ( int i = 0; i < fireballObjectList.Length; i++ )
		{
			fireballObjectList[i] = null;
		}
		
		yield return null;	
	}
}
