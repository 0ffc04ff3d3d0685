/*
 * Checks the dragon's energy, lives, levels and item pickups. Each test sets fields on the live
 * scene objects, or places a bullet, enemy or item on the head, and then steps frames. The energy
 * slider shows Enege as a fraction of 100, so full energy reads 1 and 94 reads 0.94.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the dragon's energy, lives, levels and items rest on.</summary>
public class DragonTests
{
	static float Bar { get { return GameObject.FindWithTag("slider").GetComponent<UISlider>().sliderValue; } }

	/// <summary>An enemy bullet of 10 damage lands on the head.</summary>
	static void Shot()
	{
		GameObject b = BulletManager.bm.bulletT("Bullet_red");
		b.GetComponent<Bullet>().Bullet_Damage = 10;
		// A speed of 0 keeps the bullet on the head for the one frame that is stepped.
		b.GetComponent<Bullet>().SpeedSetting = 0;
		b.transform.position = Play.Head.position;
		Engine.Step(Play.Frame);
	}

	[Fact]
	public void ABulletHurtsOnlyInTheNomalAndFireStatesAndLowEnergyStartsTheRedWarning()
	{
		Play.Stage(1);
		Shot();
		// A bullet of 10 damage takes 6 energy, so 100 becomes 94.
		Assert.Equal(94f, FaceChange.fc.Enege);
		Assert.Equal(0.94f, Bar, 3);
		Assert.Equal(FaceChange.dragonstate.hit, FaceChange.fc._dragonsteate);

		// A second shot during the hit state costs nothing. The state returns to nomal within 1.1
		// s.
		Shot();
		Assert.Equal(94f, FaceChange.fc.Enege);
		Engine.Run(1.1f);
		Assert.Equal(FaceChange.dragonstate.nomal, FaceChange.fc._dragonsteate);

		Play.Fire(true);
		Engine.Run(0.1f);
		Assert.Equal(FaceChange.dragonstate.fire, FaceChange.fc._dragonsteate);
		// In the fire state a shot still costs 6, so 94 becomes 88.
		Shot();
		Assert.Equal(88f, FaceChange.fc.Enege);
		Play.Fire(false);

		GameObject red = GameObject.Find("RedWarning").GetComponent<UIRedWarning>().red;
		FaceChange.fc._dragonsteate = FaceChange.dragonstate.nomal;
		// At 16 energy one shot leaves 10, which turns the red warning on.
		FaceChange.fc.Enege = 16;
		Shot();
		// The warning blinks: it is on at once, off after 0.4 s, and on again by 0.7 s.
		Assert.True(red.active);
		Engine.Run(0.4f);
		Assert.False(red.active);
		Engine.Run(0.3f);
		Assert.True(red.active);
	}

	[Fact]
	public void EmptyEnergyCostsALifeAndTheDragonComesBackFull()
	{
		Play.Stage(1);
		// 6 energy is exactly what one Shot takes, so the shot empties it.
		FaceChange.fc.Enege = 6;
		Shot();
		Assert.Equal(FaceChange.dragonstate.die, FaceChange.fc._dragonsteate);
		Assert.Equal(GameSceneManager.GameState.dragondie, GameSceneManager.gsm._gamestate);
		// The 2 lives a stage starts with drop to 1, both on the label and in the saved life key.
		Assert.Equal("1", Play.Label("Life"));
		Assert.Equal(1, PlayerPrefs.GetInt("life"));

		// After 4 s play resumes, with energy back at 100 and the bar full.
		Engine.Run(4);
		Assert.Equal(GameSceneManager.GameState.play, GameSceneManager.gsm._gamestate);
		Assert.Equal(100f, FaceChange.fc.Enege);
		Assert.Equal(1f, Bar);
	}

	[Fact]
	public void EmptyEnergyWithNoLifeLeftEndsTheGame()
	{
		// With 0 lives saved, the same empty shot ends the game and removes body1.
		Play.Stage(1, savedKey: "life", savedValue: 0);
		FaceChange.fc.Enege = 6;
		Shot();
		Assert.Equal(GameSceneManager.GameState.gameover, GameSceneManager.gsm._gamestate);
		Assert.Equal("GAME OVER", Play.Label("GameOver(Clone)"));
		Assert.Null(GameObject.Find("body1"));
	}

	[Fact]
	public void KillsRaiseTheLevelAndLevelsFiveAndTenBringTheBosses()
	{
		Play.Stage(1);
		GameLevelManager level = GameLevelManager.gamelevel;
		// At level 1, 9 kills do nothing. At 10 kills the level rises to 2, the count resets to 0,
		// and an energy item appears 60 above the camera. The level text is cleared after 2.1 s.
		level._CurrentShootDownEnemy = 9;
		Engine.Step(Play.Frame);
		Assert.Equal(1, level._CurrentLevel);
		level._CurrentShootDownEnemy = 10;
		Engine.Step(Play.Frame);
		Assert.Equal(2, level._CurrentLevel);
		Assert.Equal(0, level._CurrentShootDownEnemy);
		Assert.Equal("LEVEL 2", Play.Label("LevelText"));
		GameObject cure = GameObject.Find("Item_energy(Clone)");
		Assert.Equal(Camera.main.transform.position.y + 60, cure.transform.position.y);
		Engine.Run(2.1f);
		Assert.Equal("", Play.Label("LevelText"));

		// Level 4 with 15 kills reaches level 5, which brings the mid boss but no boss bar.
		level._CurrentLevel = 4;
		level._CurrentShootDownEnemy = 15;
		Engine.Step(Play.Frame);
		Assert.NotNull(GameObject.Find("MidBoss1(Clone)"));
		Assert.Null(GameObject.Find("BossSlider"));

		// Level 9 with 30 kills reaches level 10. Boss music starts at once, WARNING shows by 3.5
		// s, and Boss1 and its bar come only 3 s later.
		level._CurrentLevel = 9;
		level._CurrentShootDownEnemy = 30;
		Engine.Step(Play.Frame);
		Assert.Equal(10, level._CurrentLevel);
		Assert.Equal("Boss_bgm", SoundManagerBack.sm.audio.clip.name);
		Engine.Run(3.5f);
		Assert.Equal("WARNING", Play.Label("LevelText"));
		Assert.Null(GameObject.Find("Boss1(Clone)"));
		Engine.Run(3f);
		Assert.NotNull(GameObject.Find("Boss1(Clone)"));
		Assert.NotNull(GameObject.Find("BossSlider"));
	}

	[Fact]
	public void AnEnemyThatTouchesTheDragonExplodesAndDropsItsItemOnceWithOrWithoutASmokeChild()
	{
		Play.Stage(1, 100000);
		string[] kinds = { "Plane", "Cobra", "Ufo" };
		System.Type[] hits = { typeof(EnemyHit), typeof(EnemyCobraHit), typeof(EnemyUFOHit) };
		for (int k = 0; k < kinds.Length; k++)
			foreach (bool smoke in new[] { true, false })
			{
				// Coins and bombs are summed, so a drop of either kind counts once.
				int kills = GameLevelManager.gamelevel._CurrentShootDownEnemy, drops = CoinManager.cm.CurrentCoin() + BombManager.bm.CurrentBomb();
				GameObject enemy = smoke ? Play.Enemy(kinds[k], Play.Head.position)
					: (GameObject)Object.Instantiate(RespwnManager.respwnmanager.enemy[k], Play.Head.position, Quaternion.identity);
				// The no-smoke case sets each kind's smoke field to null through reflection. Each
				// case must still add exactly one kill and one drop.
				if (!smoke) hits[k].GetField("smoke").SetValue(enemy.GetComponent(hits[k]), null);
				Engine.Run(0.3f);
				Assert.False(enemy.active);
				Assert.Equal(kills + 1, GameLevelManager.gamelevel._CurrentShootDownEnemy);
				Assert.Equal(drops + 1, CoinManager.cm.CurrentCoin() + BombManager.bm.CurrentBomb());
			}
	}

	[Fact]
	public void TouchingAnItemAddsItsAmountAndShowsItsLabel()
	{
		Play.Stage(1);
		FaceChange.fc.Enege = 50;
		string[] labels = { "BOMB+1", "COIN+1", "ENERGY+10", "LIFE+1" };
		// Each item from Scenes.items is placed on the head and must be eaten in one frame. From
		// the start of 2 bombs, 50 energy and 2 lives, the result is 3 bombs, 1 coin, 60 energy
		// and 3 lives.
		foreach (GameObject item in Scenes.items)
		{
			Object.Instantiate(item, Play.Head.position, Quaternion.identity);
			Engine.Step(Play.Frame);
			Assert.Null(GameObject.Find(item.name + "(Clone)"));
		}
		Assert.Equal(3, BombManager.bm.CurrentBomb());
		Assert.Equal(1, CoinManager.cm.CurrentCoin());
		Assert.Equal(60f, FaceChange.fc.Enege);
		Assert.Equal(0.6f, Bar, 3);
		Assert.Equal(3, LifeManager.lm.CurrentLife());
		Assert.Equal("3", Play.Label("Life"));
		Assert.Equal("item_eat_life", SoundManager.sm.audio.lastOneShot.name);
		// The first object tagged eatItem is left out. The rest must show the four labels in
		// pickup order.
		Assert.Equal(labels, System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("eatItem"), g => g.GetComponent<UILabel>().text)[1..]);
	}
}
