using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Pool of laser objects; three are prebuilt and the pool grows by one whenever all of them are
/// active.
/// </summary>
public class Stage5LaserManager : MonoBehaviour {
	public static Stage5LaserManager s5lm;
	
	GameObject[] fireballObjectList;
	public GameObject _fireballPrefab;

	void Awake(){
		s5lm = this;
		fireballObjectList = new GameObject[3];
		
		// MonoBehaviour 상속 객체는 Instantiate를 이용해 넣어줌.

		for (int i = 0; i < 3; i++){
			fireballObjectList[i] = Instantiate(_fireballPrefab) as GameObject;
			// 안보이게 지운다! 쓰는 시점에 활성화 시켜서 사용할것임.
			fireballObjectList[i].active = false;
			
		}
	}
	
	/// <summary>
	/// Returns an inactive pooled laser after activating it, or a new one; deactivating the object
	/// returns it to the pool.
	/// </summary>
	public GameObject Laser {
		get{
			bool isFindLaser = false;		
			GameObject newObject = null;
			for (int i = 0; i < fireballObjectList.Length; i++){
				// 비활성화된 오브젝트가 있으면 그걸 이용한다.
				if (fireballObjectList[i].active == false){					
					isFindLaser = true;
					newObject = fireballObjectList[i];
					newObject.active = true;
					break;
				}
			}
			
			// 만약 전부 다 사용중이었다면?
			if (isFindLaser == false){
				// 하나를 새로 만든다.
				newObject = Instantiate(_fireballPrefab) as GameObject;
				
				// 생성한 항목을 리턴하기 전에 리스트에 저장해둔다.
				// 배열의 크기를 1증가 시키고
				Array.Resize(ref fireballObjectList, fireballObjectList.Length+1);				
				// 확장된 배열의 마지막 자리에 방금 만든 객체를 집어넣는다.
				fireballObjectList[fireballObjectList.Length-1] = newObject;
			}
			
			return newObject;
		}
	}
	
	void AllDestroy(){
		for (int i = 0; i < fireballObjectList.Length; i++){
			if (fireballObjectList[i].active == true){
				fireballObjectList[i].active = false;
			}
		}
	}
	
	IEnumerator MemoryFull(){
		yield return null;
	}
}
