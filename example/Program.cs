// The example host: `stage N` (1 to 5) or `menu`, then one command a line on standard input.
// PlayerPrefs are kept in a plain text file beside the run, as a phone keeps them.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Runs one scene from its arguments, feeds it one command per line of standard input, then
	/// saves PlayerPrefs and returns 0; a bad argument list returns 2 before anything is loaded.
	/// </summary>
	public static int Main(string[] args)
	{
		// Accepts "menu" alone, or "stage" with at least one more word; that word goes to
		// int.Parse as the stage number.
		if (args.Length < 1 || (args[0] != "menu" && (args[0] != "stage" || args.Length < 2)))
		{
			Console.Error.WriteLine("usage: stage N | menu  (commands on standard input; see README)");
			return 2;
		}
		// The prefs path comes from DRAGON_PREFS, else dragon.prefs; it is written back only after
		// the input loop ends.
		PlayerPrefs.Load(Environment.GetEnvironmentVariable("DRAGON_PREFS") ?? "dragon.prefs");
		if (args[0] == "menu") Scenes.Menu();
		else Scenes.Stage(int.Parse(args[1]));
		// The scene's first frame wakes it before any input arrives.
		Engine.Step(1f / 30f);

		string line;
		// Reading stops at end of input or once Engine.quit is set; a quit raised by one command
		// is seen before the next line is read.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Only spaces separate words, and runs of them collapse, so "wait   2" gives "wait"
			// and "2".
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped without an echo.
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			Command(w);
		}
		if (Engine.quit) Console.WriteLine("(application quit)");
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same on any machine locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "stick":
				// With the stick's default centre 120,120 and half size 100,100, "stick 0.5 -1"
				// touches pixel 170,20 with finger 0; "stick off" lifts that finger.
				if (w[1] == "off") { Engine.Lift(0); break; }
				JoyStickC stick = GameObject.FindWithTag("joystick").GetComponent<JoyStickC>();
				Engine.Touch(0, new Vector2(stick.center.x + Number(w[1]) * stick.halfSize.x, stick.center.y + Number(w[2]) * stick.halfSize.y));
				break;
			case "fire":
				// Any word other than "down" sends false, which releases the button.
				GameObject.Find("FireButton").SendMessage("OnPress", w[1] == "down");
				break;
			case "send":
				GameObject target = GameObject.Find(w[1]);
				if (target == null) Console.WriteLine("no active object named " + w[1]);
				else if (w.Length > 3) target.SendMessage(w[2], (int)Number(w[3]));
				else target.SendMessage(w[2]);
				break;
			case "key":
				// Ignores any further words and always releases Escape.
				Engine.KeyUp(KeyCode.Escape);
				break;
			case "alert":
				// The remaining words are joined back with single spaces as the pressed button's
				// text.
				EtceteraAndroidManager.ButtonClicked(string.Join(" ", w, 1, w.Length - 1));
				break;
			case "wait":
				// Only "wait" advances time; the effects of the other commands show in the next
				// wait's report.
				Engine.Run(Number(w[1]));
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	/// <summary>What a player would see: the game state, the level, the dragon, the bosses, and
	/// each active label, slider and icon.</summary>
	static void Show()
	{
		string head = "t=" + Time.time.ToString("0.0", CultureInfo.InvariantCulture);
		if (GameSceneManager.gsm != null) head += " state=" + GameSceneManager.gsm._gamestate;
		if (GameLevelManager.gamelevel != null) head += " level=" + GameLevelManager.gamelevel._CurrentLevel;
		if (FaceChange.fc != null) head += " dragon=" + FaceChange.fc.transform.position + " facing=" + (-FaceChange.fc.transform.right)
			+ " enemies=" + GameObject.FindGameObjectsWithTag("enemy").Length;
		Console.WriteLine(head);
		foreach (GameObject boss in GameObject.FindGameObjectsWithTag("boss"))
			Console.WriteLine("  boss " + boss.name + " at " + boss.transform.position);
		foreach (UILabel l in (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			if (l.text != "") Console.WriteLine("  label " + l.name + ": " + l.text);
		foreach (UISlider s in (UISlider[])UnityEngine.Object.FindObjectsOfType(typeof(UISlider)))
			Console.WriteLine("  slider " + s.name + ": " + s.sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (UISprite s in (UISprite[])UnityEngine.Object.FindObjectsOfType(typeof(UISprite)))
			Console.WriteLine("  icon " + s.name + ": " + s.spriteName);
		if (EtceteraAndroid.shownAlert != null) Console.WriteLine("  alert: " + string.Join(" | ", EtceteraAndroid.shownAlert));
		Console.WriteLine();
	}
}
