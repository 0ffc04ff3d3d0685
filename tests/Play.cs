using UnityEngine;

/// <summary>Drives the example's scenes as a player would.</summary>
static class Play
{
	public const float Frame = 1f / 30f;

	/// <summary>Builds stage n with the waves off, so only the enemies a test places are there;
	/// the dragon starts with the energy given, and the phone with one value saved.</summary>
	public static void Stage(int n, float enege = 100, string savedKey = null, int savedValue = 0)
	{
		PlayerPrefs.DeleteAll();
		if (savedKey != null) PlayerPrefs.SetInt(savedKey, savedValue);
		Scenes.Stage(n);
		GameObject.Find("EnemyManager").GetComponent<RespwnManager>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FaceChange>().Enege = enege;
		Engine.Step(Frame);
	}

	/// <summary>Raises the level and runs until the named boss is there and has started.</summary>
	public static GameObject Arrive(int level, string name)
	{
		GameLevelManager.gamelevel._CurrentLevel = level;
		for (int i = 0; i < 300 && GameObject.Find(name) == null; i++) Engine.Step(Frame);
		Engine.Step(Frame);
		return GameObject.Find(name);
	}

	/// <summary>Puts fire balls on the target, one a frame.</summary>
	public static void Burn(GameObject target, int balls)
	{
		for (int i = 0; i < balls; i++)
		{
			FireBallManager._fireballmanager.FireBall.transform.position = target.transform.position;
			Engine.Step(Frame);
		}
	}

	/// <summary>Whether an enemy shot in the air flies straight at the dragon's head.</summary>
	public static bool Aimed()
	{
		GameObject[] shots = GameObject.FindGameObjectsWithTag("bullet");
		Vector3[] from = System.Array.ConvertAll(shots, s => s.transform.position);
		Engine.Step(Frame);
		for (int i = 0; i < shots.Length; i++)
		{
			Vector3 moved = (shots[i].transform.position - from[i]).normalized, toHead = (Head.position - from[i]).normalized;
			if (shots[i].active && moved.x * toHead.x + moved.y * toHead.y + moved.z * toHead.z > 0.95f) return true;
		}
		return false;
	}

	/// <summary>Runs that long and tells whether an enemy shot set off from the gun or one of its
	/// parts: a shot is placed on its gun in the frame it is fired.</summary>
	public static bool Fires(Transform gun, float seconds)
	{
		Transform[] parts = gun.GetComponentsInChildren<Transform>();
		for (float t = 0; t < seconds - 1e-4f; t += Frame)
		{
			Engine.Step(Frame);
			foreach (GameObject shot in GameObject.FindGameObjectsWithTag("bullet"))
				foreach (Transform part in parts)
					if (Vector3.Distance(shot.transform.position, part.position) < 0.01f) return true;
		}
		return false;
	}

	/// <summary>What the scripts print to the console while the action runs.</summary>
	public static string Logged(System.Action action)
	{
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		try { action(); }
		finally { System.Console.SetOut(console); }
		return log.ToString();
	}

	public static int Score { get { return int.Parse(Label("Score")); } }
	public static int Items { get { return UnityEngine.Object.FindObjectsOfType(typeof(ItemEat)).Length; } }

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
