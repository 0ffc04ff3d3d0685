/*
 * Plays each stage's mid boss and final boss through the running scene. Play.Stage starts a stage
 * with the dragon's energy at Tough, Play.Arrive brings a boss in by name, and Engine.Run or
 * Engine.Step advances game time before the asserts read positions, energy, the boss bar, score,
 * items and the saved stage keys. Bar, Dies and Launches share that state: they burn a boss, or
 * watch its missiles, and compare counts from before and after. These are static singletons shared
 * by every test, and the tests run one at a time because the assembly turns test parallelization
 * off.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Each stage's bosses: they enter as their movers say, fire while they live, wear down
/// under fire balls, and explode, drop their items and add their points.</summary>
public class BossTests
{
	/// <summary>
	/// Starting energy passed to Play.Stage, so that boss fire during long runs can be measured
	/// against it.
	/// </summary>
	const float Tough = 100000;

	/// <summary>
	/// True once Enege has fallen below the starting Tough, which shows that at least one enemy
	/// shot landed.
	/// </summary>
	static bool Hurt { get { return FaceChange.fc.Enege < Tough; } }

	/// <summary>
	/// Burns 10 fire balls into the boss, then checks the bar and icon. left is the expected slider
	/// fraction: 140f/150 is a 150-point bar that 10 hits have brought down to 140, and 20f/30 is a
	/// 30-point bar. The icon name is the stage number followed by (hit), and it must be back to
	/// (normal) within 0.6 s.
	/// </summary>
	static void Bar(GameObject boss, int stage, float left)
	{
		Play.Burn(boss, 10);
		Assert.Equal(left, GameObject.Find("BossSlider").GetComponent<UISlider>().sliderValue, 3);
		Assert.Equal(stage + "boss_icon(hit)", GameObject.Find("BossIcon").GetComponent<UISprite>().spriteName);
		Engine.Run(0.6f);
		Assert.Equal(stage + "boss_icon(normal)", GameObject.Find("BossIcon").GetComponent<UISprite>().spriteName);
	}

	/// <summary>The last of `hits` fire balls brings it down; the dragon flies clear of the drop.</summary>
	static void Dies(GameObject boss, int hits, int points, int drops)
	{
		// The name is read before the hits, because the object is gone afterwards and Find by this
		// name must then return null.
		string name = boss.name;
		int score = Play.Score, items = Play.Items;
		// Every hit except the last must leave the score alone, since the points come only with
		// the death. For example, Dies(mid, 20, 50, 2) takes 19 hits with no score change, and the
		// 20th adds 50 points and 2 items.
		Play.Burn(boss, hits - 1);
		Assert.Equal(score, Play.Score);
		Play.Burn(boss, 1);
		Play.Head.position += new Vector3(0, 150, 0);
		// The 4 seconds give the explosion and its drops time to finish before anything is
		// counted.
		Engine.Run(4);
		Assert.Null(GameObject.Find(name));
		Assert.Equal(score + points, Play.Score);
		Assert.Equal(items + drops, Play.Items);
	}

	/// <summary>Runs while the jet makes its pass, and gives how far it was along x from the
	/// dragon at each missile it launched.</summary>
	static List<float> Launches(GameObject jet, float seconds)
	{
		List<float> at = new List<float>();
		// Holds the missiles already counted, so a missile that stays visible for many frames adds
		// only one entry.
		HashSet<GameObject> flying = new HashSet<GameObject>();
		for (float t = 0; t < seconds; t += Play.Frame)
		{
			Engine.Step(Play.Frame);
			// Inactive missiles are dropped from the set, so a pooled object that is reused for a
			// later launch is counted again.
			flying.RemoveWhere(m => !m.active);
			foreach (GameObject m in GameObject.FindGameObjectsWithTag("bullet"))
				if (m.name == "Missile_2" && flying.Add(m)) at.Add(jet.transform.position.x - Play.Head.position.x);
		}
		return at;
	}

	[Fact]
	public void Stage1MidBossClosesInAndFiresAndTheBossSlidesInWithItsGuns()
	{
		Play.Stage(1, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss1(Clone)");
		// The mid boss starts as a child of the camera, about 120 units to its right. After 7 s it
		// is unparented and stands at z 0.1.
		Assert.Same(Camera.main.transform, mid.transform.parent);
		Assert.InRange(mid.transform.localPosition.x, 119f, 120f);
		Engine.Run(7);
		Assert.Null(mid.transform.parent);
		Assert.Equal(0.1f, mid.transform.position.z, 3);
		Engine.Run(1);
		Assert.True(Play.Aimed());
		Dies(mid, 20, 50, 2);

		GameObject boss = Play.Arrive(10, "Boss1(Clone)");
		Assert.InRange(boss.transform.localPosition.x, 199f, 200f);
		Engine.Run(7);
		Assert.Null(boss.transform.parent);
		// The energy read after the entry must drop within the next 3 s, which proves the boss's
		// guns hit.
		float enege = FaceChange.fc.Enege;
		Engine.Run(3);
		Assert.True(FaceChange.fc.Enege < enege);
		Bar(boss, 1, 140f / 150);
		Assert.True(Play.Fires(boss.transform, 1));
		// Bar's 10 hits plus these 141 make 151, the count that brings Boss1 down. Within 0.6 s
		// the boss has stopped firing.
		Play.Burn(boss, 141);
		Engine.Run(0.6f);
		Assert.False(Play.Fires(boss.transform, 2.5f));
	}

	[Fact]
	public void ALastBossDeathClearsTheStageExplodesWhatIsLeftAndOpensTheNext()
	{
		Play.Stage(1, Tough);
		GameObject boss = Play.Arrive(10, "Boss1(Clone)");
		Engine.Run(7);
		int score = Play.Score, items = Play.Items;
		// The 300 points arrive at once with the death. The Plane and Cobra placed 160 above and
		// below the dragon are left over for the clear to explode.
		Play.Burn(boss, 151);
		Play.Enemy("Plane", Play.Head.position + new Vector3(0, 160, 0));
		Play.Enemy("Cobra", Play.Head.position + new Vector3(0, -160, 0));
		Assert.Equal(score + 300, Play.Score);
		Engine.Run(3.5f);
		Assert.Equal(GameSceneManager.GameState.clear, GameSceneManager.gsm._gamestate);
		Assert.Equal(0, PlayerPrefs.GetInt("stage2"));
		Engine.Run(4);
		Assert.Null(GameObject.Find("Boss1(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		// After the leftovers are gone, there are 5 more items than before the burn, and 3 more
		// points on top of the boss's 300.
		Assert.Equal(items + 3 + 2, Play.Items);
		Assert.Equal(score + 300 + 1 + 2, Play.Score);
		// stage2 is still 0 when the state turns to clear, and it is set only after the further 4
		// s.
		Assert.Equal(1, PlayerPrefs.GetInt("stage2"));
		Assert.Equal("STAGE CLEAR", Play.Label("StageClear(Clone)"));
		Assert.Equal("Stageclear", SoundManagerBack.sm.audio.clip.name);
	}

	[Theory]
	[InlineData(1, "Boss1(Clone)", 151)]
	[InlineData(5, "Boss5(Clone)", 31)]
	public void ABossThatDiesWhileTheDragonIsDyingClearsTheStageOnceTheDragonIsBack(int stage, string name, int hits)
	{
		Play.Stage(stage, Tough);
		GameObject boss = Play.Arrive(10, name);
		Engine.Run(7);
		Play.Burn(boss, hits);
		Engine.Run(3.1f);
		// This takes effect 3.1 s after the boss's death: the dragon is set to nomal with 1 energy
		// and a 10-damage HitSend, so it dies during the clear. The state then reads dragondie,
		// and turns to clear once the dragon is back.
		FaceChange.fc._dragonsteate = FaceChange.dragonstate.nomal;
		FaceChange.fc.Enege = 1;
		Play.Head.SendMessage("HitSend", 10);
		Engine.Run(2.5f);
		Assert.Equal(GameSceneManager.GameState.dragondie, GameSceneManager.gsm._gamestate);
		Engine.Run(4);
		Assert.Equal(GameSceneManager.GameState.clear, GameSceneManager.gsm._gamestate);
		Engine.Run(3.5f);
		Assert.Equal("STAGE CLEAR", Play.Label("StageClear(Clone)"));
	}

	[Fact]
	public void Stage2BomberCrossesDroppingBombsAndItsLastBossClearsTheStage()
	{
		Play.Stage(2, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss2(Clone)");
		Vector3 cam = Camera.main.transform.position;
		// The bomber enters about 110 units right of the camera and 40 above it. Within 6 s it
		// crosses to 60–80 units left of the camera, leaving a Bomb behind.
		Assert.InRange(mid.transform.position.x - cam.x, 108f, 110f);
		Assert.Equal(40f, mid.transform.position.y - cam.y, 0);
		Engine.Run(6);
		Assert.InRange(mid.transform.position.x - cam.x, -80f, -60f);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
		Assert.True(Hurt);
		Dies(mid, 31, 50, 2);
		// A mid boss death must not clear the stage.
		Assert.Equal(GameSceneManager.GameState.play, GameSceneManager.gsm._gamestate);

		GameObject boss = Play.Arrive(10, "Boss2(Clone)");
		Bar(boss, 2, 20f / 30);
		Dies(boss, 21, 300, 2);
		Assert.Equal(GameSceneManager.GameState.clear, GameSceneManager.gsm._gamestate);
		Engine.Run(3.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("stage3"));
	}

	[Fact]
	public void Stage3RocketsFallOneByOneAndTheLastBringsTheFinalBoss()
	{
		Play.Stage(3, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss3(Clone)");
		Assert.InRange(mid.transform.position.x - Play.Head.position.x, 190f, 200f);
		Engine.Run(1.5f);
		Assert.True(Play.Aimed());
		Engine.Run(2.5f);
		Assert.InRange(Vector3.Distance(mid.transform.position, Play.Head.position), 70f, 90f);
		Dies(mid, 30, 50, 2);

		Stage3BossMove mover = Play.Arrive(10, "Boss3(Clone)").GetComponent<Stage3BossMove>();
		// Rockets come down in order, Rocket4 to Rocket1. For each one, the loop steps up to 600
		// frames until mover.bs names Roket k, then kills that rocket with 151 hits for 100 points
		// and 1 item. The next rocket must still be there, and after the last one Boss3Last
		// appears.
		for (int k = 4; k >= 1; k--)
		{
			for (int i = 0; i < 600 && mover.bs.ToString() != "Roket" + k; i++) Engine.Step(Play.Frame);
			Assert.Equal("Roket" + k, mover.bs.ToString());
			Engine.Run(1);
			Assert.True(Play.Aimed());
			Dies(GameObject.Find("Rocket" + k), 151, 100, 1);
			if (k > 1) Assert.NotNull(GameObject.Find("Rocket" + (k - 1)));
		}
		GameObject last = GameObject.Find("Boss3Last(Clone)");
		Assert.NotNull(last);
		Bar(last, 3, 140f / 150);
		Dies(last, 141, 300, 2);
		Engine.Run(3.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("stage4"));
	}

	[Theory]
	[InlineData(Stage4MidBossMove.Su_47State.Right_Left)]
	[InlineData(Stage4MidBossMove.Su_47State.Right45_Up)]
	public void Stage4JetComingFromTheLeftLaunchesItsMissilesOnlyWithin100Units(Stage4MidBossMove.Su_47State pass)
	{
		Play.Stage(4, Tough);
		// Set before Arrive, so the jet comes in on this pass.
		GameLevelManager.gamelevel.MidBoss.GetComponent<Stage4MidBossMove>()._state = pass;
		GameObject mid = Play.Arrive(5, "MidBoss4(Clone)");
		List<float> launches = Launches(mid, 1.5f);
		// Within 1.5 s exactly two missiles are launched, each while the jet is between 100 and 50
		// units left of the dragon.
		Assert.Equal(2, launches.Count);
		Assert.All(launches, x => Assert.InRange(x, -100f, -50f));
	}

	[Fact]
	public void Stage4JetPassesFiringMissilesAndTheBossFollowsThePlayer()
	{
		Play.Stage(4, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss4(Clone)");
		Assert.InRange(mid.transform.position.x - Play.Head.position.x, -150f, -145f);
		Dies(mid, 30, 50, 2);

		GameObject boss = Play.Arrive(10, "Boss4(Clone)");
		Assert.Same(Camera.main.transform, boss.transform.parent);
		Engine.Run(3);
		Assert.Null(boss.transform.parent);
		Play.Head.position += new Vector3(100, 0, 0);
		Engine.Run(3);
		// With the head moved 100 units right, the boss is within 10 units of it along x after 3
		// s.
		Assert.InRange(boss.transform.position.x - Play.Head.position.x, -10f, 10f);
		Assert.True(Hurt);
		Bar(boss, 4, 140f / 150);
		// These 140 hits plus Bar's 10 make the 150 that bring Boss4 down.
		Dies(boss, 140, 300, 2);
		Engine.Run(3.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("stage5"));
	}

	[Fact]
	public void Stage5MidBossFollowsAndTheBossFiresWhenOverThePlayer()
	{
		Play.Stage(5, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss5(Clone)");
		float far = Vector3.Distance(mid.transform.position, Play.Head.position);
		Engine.Run(3);
		Assert.True(Vector3.Distance(mid.transform.position, Play.Head.position) < far);
		Dies(mid, 30, 50, 2);

		GameObject boss = Play.Arrive(10, "Boss5(Clone)");
		Engine.Run(2);
		Assert.NotNull(GameObject.Find("Kikon(Clone)"));
		Assert.Null(GameObject.Find("Bullet_red"));
		Engine.Run(3.5f);
		Assert.NotNull(GameObject.Find("Bullet_red"));
		Transform gun = boss.transform.Find("Gun");
		// The Gun fires only when the dragon is near the boss along x. At 100 units away it stays
		// silent for 1 s, and at 9 units left of the boss it fires within 0.6 s.
		Play.Head.position += new Vector3(100, 0, 0);
		Assert.False(Play.Fires(gun, 1));
		Play.Head.position = new Vector3(boss.transform.position.x - 9, Play.Head.position.y, Play.Head.position.z);
		Assert.True(Play.Fires(gun, 0.6f));
		Bar(boss, 5, 20f / 30);
		Dies(boss, 21, 300, 2);
		Assert.Equal(GameSceneManager.GameState.clear, GameSceneManager.gsm._gamestate);
	}
}
