/*
 * Plays stage 1 through the stick, the fire button, the enemy waves and the saved counters,
 * asserting on the scene after Engine has advanced game time.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job of the stage, through the real classes joined as the scene joins them.</summary>
public class JobTests
{
	[Fact]
	public void TheStickFliesTheDragonAndItTurnsToItsHeading()
	{
		Play.Stage(1);
		// Holding the stick right moves the head 50–62 units in 1 s with y unchanged. The head's
		// -right axis points along the heading.
		Play.Stick(1, 0);
		Engine.Run(1);
		Assert.InRange(Play.Head.position.x, 50f, 62f);
		Assert.Equal(0f, Play.Head.position.y, 1);
		Assert.Equal(1f, (-Play.Head.right).x, 2);

		Play.Stick(0, 1);
		Engine.Run(0.5f);
		Assert.Equal(1f, (-Play.Head.right).y, 2);
		// Heading straight up shows as z 270.
		Assert.Equal(270f, Play.Head.eulerAngles.z, 1);

		// Lifting finger 0 stops the dragon: after 0.5 s to settle, a further 0.5 s leaves the
		// position unchanged.
		Engine.Lift(0);
		Engine.Run(0.5f);
		Vector3 still = Play.Head.position;
		Engine.Run(0.5f);
		Assert.Equal(still, Play.Head.position);
	}

	[Fact]
	public void HoldingFireBringsDownAnEnemyAhead()
	{
		Play.Stage(1);
		Play.Enemy("Plane", new Vector3(-60, 0, 0));
		Play.Fire(true);
		Engine.Run(0.2f);
		Assert.True(UIFireButtonNew.ufbn.clickbutton);
		Assert.Equal(FaceChange.dragonstate.fire, FaceChange.fc._dragonsteate);
		Assert.Equal("d01_shot", SoundManager.sm.audio.lastOneShot.name);
		// One plane brought down gives a score of 1 and one kill.
		Engine.Run(3.8f);
		Assert.Equal("1", Play.Label("Score"));
		Assert.Equal(1, GameLevelManager.gamelevel._CurrentShootDownEnemy);

		Play.Fire(false);
		// Within 2.5 s of releasing fire, no objects tagged fire remain and the state is back to
		// nomal.
		Engine.Run(2.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("fire"));
		Assert.Equal(FaceChange.dragonstate.nomal, FaceChange.fc._dragonsteate);
	}

	[Fact]
	public void AWaveBringsPooledEnemiesThatHeadForThePlayer()
	{
		PlayerPrefs.DeleteAll();
		// The scene is loaded directly here, so respwnTime can be set to 1 before the first wave.
		Scenes.Stage(1);
		GameObject.Find("EnemyManager").GetComponent<RespwnManager>().respwnTime = 1;
		Engine.Run(1.1f);
		GameObject[] pool = RespwnManager.respwnmanager.enemyobject;
		// A wave holds 2 or 3 enemies. Each must spawn 60–200 units from the head and be closer
		// 0.5 s later.
		Assert.InRange(pool.Length, 2, 3);
		float[] before = new float[pool.Length];
		for (int i = 0; i < pool.Length; i++)
		{
			Assert.True(pool[i].active);
			before[i] = Vector3.Distance(pool[i].transform.position, Play.Head.position);
			Assert.InRange(before[i], 60f, 200f);
		}
		Engine.Run(0.5f);
		for (int i = 0; i < pool.Length; i++)
			Assert.True(Vector3.Distance(pool[i].transform.position, Play.Head.position) < before[i]);

		// One that starts with no Target switches itself off, with no error.
		GameObject lone = null;
		// Play.Logged returns the text logged while the action runs, so the assertions can look
		// for Null Target and check that there is no Error.
		string log = Play.Logged(() =>
		{
			lone = (GameObject)Object.Instantiate(RespwnManager.respwnmanager.enemy[0]);
			lone.GetComponent<Stage1Enemy>().Target = null;
			Engine.Step(Play.Frame);
		});
		Assert.False(lone.active);
		Assert.Contains("Null Target", log);
		Assert.DoesNotContain("Error", log);
	}

	[Fact]
	public void TheCountersKeepTheirValuesInPlayerPrefs()
	{
		// Bombs and lives start at 2 while the coin count comes from the saved 5.
		Play.Stage(1, savedKey: "coin", savedValue: 5);
		Assert.Equal(5, CoinManager.cm.CurrentCoin());
		Assert.Equal(2, BombManager.bm.CurrentBomb());
		Assert.Equal(2, LifeManager.lm.CurrentLife());
		Assert.Equal(2, PlayerPrefs.GetInt("life"));

		// A spend larger than the stock is refused: 6 of 5 leaves 5.
		Assert.False(CoinManager.cm.isDecreaseCoin(6));
		CoinManager.cm.DecreaseCoin(6);
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		// 5 minus 5 is 0, and one increase makes 1.
		CoinManager.cm.DecreaseCoin(5);
		CoinManager.cm.IncreaseCoin();
		Assert.Equal(1, PlayerPrefs.GetInt("coin"));

		// Taking 3 of 2 bombs is refused, so 2 remain. Adding 3 makes 5, and taking 5 leaves 0.
		BombManager.bm.DecreaseBomb(3);
		Assert.Equal(2, PlayerPrefs.GetInt("bomb"));
		BombManager.bm.IncreaseBomb(3);
		BombManager.bm.DecreaseBomb(5);
		Assert.Equal(0, PlayerPrefs.GetInt("bomb"));

		// Three decreases from 2 lives stop at 0, both in the manager and in the saved key.
		for (int i = 0; i < 3; i++) LifeManager.lm.DecreasLife();
		Assert.Equal(0, LifeManager.lm.CurrentLife());
		Assert.Equal(0, PlayerPrefs.GetInt("life"));
	}
}
