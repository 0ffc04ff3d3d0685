using UnityEngine;

/// <summary>Drives the example's scenes as a player would.</summary>
static class Play
{
	public const float Frame = 1f / 30f;

	/// <summary>Builds stage n with the waves off, so only the enemies a test places are there.</summary>
	public static void Stage(int n)
	{
		PlayerPrefs.DeleteAll();
		Scenes.Stage(n);
		GameObject.Find("EnemyManager").GetComponent<RespwnManager>().enabled = false;
		Engine.Step(Frame);
	}

	public static void Stick(float x, float y)
	{
		JoyStickC stick = GameObject.FindWithTag("joystick").GetComponent<JoyStickC>();
		Engine.Touch(0, new Vector2(stick.center.x + x * stick.halfSize.x, stick.center.y + y * stick.halfSize.y));
	}

	public static void Fire(bool down) { GameObject.Find("FireButton").SendMessage("OnPress", down); }

	/// <summary>An enemy from the wave pool, switched on at a place, as a formation does.</summary>
	public static GameObject Enemy(string kind, Vector3 at)
	{
		GameObject e = RespwnManager.respwnmanager.EnemyObject(kind);
		e.transform.position = at;
		if (!e.active)
		{
			e.SetActiveRecursively(true);
			e.SendMessage("ReSet");
		}
		return e;
	}

	public static Transform Head { get { return FaceChange.fc.transform; } }
	public static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
}
