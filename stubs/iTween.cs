// Stand-in for iTween's MoveTo: the object moves in a straight line to the given x, y (and z)
// over "time" seconds, then the "oncomplete" message is sent to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 start, end;
	float time, elapsed;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.start = target.transform.position;
		tween.end = new Vector3(Get(args, "x", tween.start.x), Get(args, "y", tween.start.y), Get(args, "z", tween.start.z));
		tween.time = Get(args, "time", 1f);
		tween.oncomplete = args["oncomplete"] as string;
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(start, end, time > 0 ? elapsed / time : 1f);
		if (elapsed < time) return;
		Destroy(this);
		if (oncomplete != null) SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
	}
}
