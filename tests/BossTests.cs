using UnityEngine;
using Xunit;

/// <summary>Each stage's bosses: they enter as their movers say, fire while they live, wear down
/// under fire balls, and explode, drop their items and add their points.</summary>
public class BossTests
{
	const float Tough = 100000;

	static bool Hurt { get { return FaceChange.fc.Enege < Tough; } }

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
		string name = boss.name;
		int score = Play.Score, items = Play.Items;
		Play.Burn(boss, hits - 1);
		Assert.Equal(score, Play.Score);
		Play.Burn(boss, 1);
		Play.Head.position += new Vector3(0, 150, 0);
		Engine.Run(4);
		Assert.Null(GameObject.Find(name));
		Assert.Equal(score + points, Play.Score);
		Assert.Equal(items + drops, Play.Items);
	}

	[Fact]
	public void Stage1MidBossClosesInAndFiresAndTheBossSlidesInWithItsGuns()
	{
		Play.Stage(1, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss1(Clone)");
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
		float enege = FaceChange.fc.Enege;
		Engine.Run(3);
		Assert.True(FaceChange.fc.Enege < enege);
		Bar(boss, 1, 140f / 150);
	}

	[Fact]
	public void ALastBossDeathClearsTheStageExplodesWhatIsLeftAndOpensTheNext()
	{
		Play.Stage(1, Tough);
		GameObject boss = Play.Arrive(10, "Boss1(Clone)");
		Engine.Run(7);
		int score = Play.Score, items = Play.Items;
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
		Assert.Equal(items + 3 + 2, Play.Items);
		Assert.Equal(score + 300 + 1 + 2, Play.Score);
		Assert.Equal(1, PlayerPrefs.GetInt("stage2"));
		Assert.Equal("STAGE CLEAR", Play.Label("StageClear(Clone)"));
		Assert.Equal("Stageclear", SoundManagerBack.sm.audio.clip.name);
	}

	[Fact]
	public void Stage2BomberCrossesDroppingBombsAndItsLastBossClearsTheStage()
	{
		Play.Stage(2, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss2(Clone)");
		Vector3 cam = Camera.main.transform.position;
		Assert.InRange(mid.transform.position.x - cam.x, 108f, 110f);
		Assert.Equal(40f, mid.transform.position.y - cam.y, 0);
		Engine.Run(6);
		Assert.InRange(mid.transform.position.x - cam.x, -80f, -60f);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
		Assert.True(Hurt);
		Dies(mid, 31, 50, 2);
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

	[Fact]
	public void Stage4JetPassesFiringMissilesAndTheBossFollowsThePlayer()
	{
		Play.Stage(4, Tough);
		GameObject mid = Play.Arrive(5, "MidBoss4(Clone)");
		Assert.InRange(mid.transform.position.x - Play.Head.position.x, -150f, -145f);
		Assert.NotNull(GameObject.Find("Missile_2"));
		Dies(mid, 30, 50, 2);

		GameObject boss = Play.Arrive(10, "Boss4(Clone)");
		Assert.Same(Camera.main.transform, boss.transform.parent);
		Engine.Run(3);
		Assert.Null(boss.transform.parent);
		Play.Head.position += new Vector3(100, 0, 0);
		Engine.Run(3);
		Assert.InRange(boss.transform.position.x - Play.Head.position.x, -10f, 10f);
		Assert.True(Hurt);
		Bar(boss, 4, 140f / 150);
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
		Bar(boss, 5, 20f / 30);
		Dies(boss, 21, 300, 2);
		Assert.Equal(GameSceneManager.GameState.clear, GameSceneManager.gsm._gamestate);
	}
}
