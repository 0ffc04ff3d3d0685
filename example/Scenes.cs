// Builds the game's two scenes from the real classes, as the Unity scenes joined them: tags,
// names, layers and inspector values are set as the scripts look them up. Art is a blank
// placeholder. The tests build their scenes here too.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each kind of object gets its own layer, so Layers can switch off collisions between pairs of
	/// kinds.
	/// </summary>
	public const int EnemyLayer = 8, EnemyBulletLayer = 9, FireLayer = 10, PlayerLayer = 11, ItemLayer = 12;
	/// <summary>
	/// Prefabs shared by the enemy and boss builders; Stage sets them before calling any builder
	/// that reads them.
	/// </summary>
	static GameObject explosion, coin, bomb, energy, life;
	/// <summary>The item prefabs of the last stage built, in ItemEat.ItemKind order.</summary>
	public static GameObject[] items;

	/// <summary>
	/// The parent is set first and the layer always written, so a caller that gives no layer gets
	/// 0; a null tag leaves the tag as it is.
	/// </summary>
	static GameObject Make(string name, string tag = null, GameObject parent = null, int layer = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		go.layer = layer;
		return go;
	}

	/// <summary>
	/// Like Make, but the object comes from Engine.Prefab and never gets a parent.
	/// </summary>
	static GameObject Prefab(string name, string tag = null, int layer = 0)
	{
		GameObject go = Engine.Prefab(name);
		if (tag != null) go.tag = tag;
		go.layer = layer;
		return go;
	}

	/// <summary>
	/// Goes through the untyped Add so the placeholder sound clips are filled in here too.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component { return (T)Add(go, typeof(T)); }

	/// <summary>Adds the script and gives each of its empty sound fields a placeholder clip.</summary>
	static Component Add(GameObject go, Type type)
	{
		Component c = go.AddComponent(type);
		// GetFields without flags lists public fields only, so a private AudioClip field stays
		// empty; each clip is named after its field.
		foreach (FieldInfo f in type.GetFields())
			if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null) f.SetValue(c, new AudioClip(f.Name));
		return c;
	}

	/// <summary>Gives each empty sprite name field its own name, so every sprite has its own id.</summary>
	static void Names(Component c)
	{
		// Only public string fields that are still null are filled; a field that starts as ""
		// keeps it. A null field named spriteA becomes "spriteA".
		foreach (FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, f.Name);
	}

	static SphereCollider Trigger(GameObject go, float radius)
	{
		SphereCollider col = go.AddComponent<SphereCollider>();
		// A trigger reports overlaps through OnTriggerEnter, which ItemEat uses to see the player.
		col.isTrigger = true;
		col.radius = radius;
		return col;
	}

	static tk2dAnimatedSprite Anim(GameObject parent, string name)
	{
		return Make(name, null, parent).AddComponent<tk2dAnimatedSprite>();
	}

	static void Layers()
	{
		// Pairs that never collide. Among these five layers, items meet only the player, fire
		// balls meet enemies and enemy bullets, and the player meets enemies, enemy bullets and
		// items.
		int[,] ignore = { { EnemyLayer, EnemyLayer }, { EnemyLayer, EnemyBulletLayer }, { EnemyBulletLayer, EnemyBulletLayer },
			{ FireLayer, FireLayer }, { FireLayer, PlayerLayer }, { PlayerLayer, PlayerLayer }, { ItemLayer, EnemyLayer },
			{ ItemLayer, EnemyBulletLayer }, { ItemLayer, FireLayer }, { ItemLayer, ItemLayer } };
		// GetLength(0) is the number of pairs, ten here.
		for (int i = 0; i < ignore.GetLength(0); i++) Physics.IgnoreLayerCollision(ignore[i, 0], ignore[i, 1]);
	}

	static void Sounds()
	{
		foreach (Type t in new[] { typeof(SoundManager), typeof(SoundManager2), typeof(SoundManager3), typeof(SoundManagerBack) })
		{
			// The AudioSource is added before the script, so the script finds it already on the
			// object.
			GameObject go = Make(t.Name);
			go.AddComponent<AudioSource>();
			Add(go, t);
		}
	}

	static GameObject Item(ItemEat.ItemKind kind)
	{
		// The names come out as Item_bomb, Item_coin, Item_energy and Item_life, each with a
		// trigger of radius 4.
		GameObject go = Prefab("Item_" + kind, "item", ItemLayer);
		go.AddComponent<tk2dSprite>();
		Trigger(go, 4);
		go.AddComponent<ItemEat>().kind = kind;
		return go;
	}

	static GameObject Shot(string name, bool missile = false)
	{
		// Every shot is tagged "bullet" on the enemy bullet layer; missiles get a trigger radius
		// of 2 and the rest 1.5.
		GameObject go = Prefab(name, "bullet", EnemyBulletLayer);
		go.AddComponent<tk2dSprite>();
		Trigger(go, missile ? 2 : 1.5f);
		Bullet b = go.AddComponent<Bullet>();
		// Reads the shared explosion, so Shot must run after Stage has built it.
		b.Explo = explosion;
		b.ismissil = missile;
		return go;
	}

	/// <summary>The stage scene: N is 1 to 5.</summary>
	public static void Stage(int n)
	{
		// Clears the previous scene before the layer rules and prefabs of this one are set up.
		Engine.Reset();
		Layers();
		explosion = Prefab("Explosion");
		explosion.AddComponent<tk2dAnimatedSprite>();
		coin = Item(ItemEat.ItemKind.coin);
		bomb = Item(ItemEat.ItemKind.bomb);
		energy = Item(ItemEat.ItemKind.energy);
		life = Item(ItemEat.ItemKind.life);
		// Indexed by ItemKind: bomb 0, coin 1, energy 2, life 3, so items[(int)kind] is the prefab
		// of that kind.
		items = new[] { bomb, coin, energy, life };

		// The scene opens in the play state, which RespwnManager and the fire button check each
		// frame.
		Add<GameSceneManager>(Make("GameSceneManager"))._gamestate = GameSceneManager.GameState.play;
		// The stage enum counts from zero, so stage 1 stores value 0.
		Add<GameStageManager>(Make("GameStageManager")).sn = (GameStageManager.StageNumber)(n - 1);
		Sounds();
		Add<CoinManager>(Make("CoinManager"));
		Add<BombManager>(Make("BombManager"));
		Add<LifeManager>(Make("LifeManager"));
		Add<ScoreManager>(Make("ScoreManager"));
		Add<DragonSettingManager>(Make("DragonSettingManager"));

		GameObject dragon = Make("Dragon");
		DragonDie die = Add<DragonDie>(dragon);
		GameObject[] body = new GameObject[5];
		// Four body segments on the player layer at x 8, 16, 24 and 32; the head fills the fifth
		// slot at the origin.
		for (int i = 0; i < 4; i++)
		{
			body[i] = Make("body" + (i + 1), "body", dragon, PlayerLayer);
			body[i].transform.position = new Vector3(8 * (i + 1), 0, 0);
			body[i].AddComponent<tk2dSprite>();
			Trigger(body[i], 3);
			Anim(body[i], "Hit");
			Add<BodyHitSound>(body[i]);
		}
		GameObject head = body[4] = Make("Head", "Player", dragon, PlayerLayer);
		head.AddComponent<tk2dSprite>();
		// The CharacterController is read only after HaedMove is added; no line here adds one
		// directly.
		Add<HaedMove>(head).speed = 60;
		head.GetComponent<CharacterController>().radius = 4;
		FaceChange face = Add<FaceChange>(head);
		// Fills FaceChange's empty sprite-name fields before the dragon number and defence are
		// set.
		Names(face);
		face.DragonNumber = 1;
		face.DragonDefence = 2;
		Add<CharicItemEat>(head);
		Anim(head, "Spark");
		GameObject cameraPos = Make("CameraPos", null, dragon);
		// The array DragonDie gets holds the four segments and then the head.
		die.body = body;
		die.exlpo = explosion;
		die.CameraPos = cameraPos.transform;
		die.GameOverObject = Prefab("GameOver");
		die.GameOverObject.AddComponent<UILabel>().text = "GAME OVER";
		die.ClearObject = Prefab("StageClear");
		die.ClearObject.AddComponent<UILabel>().text = "STAGE CLEAR";

		GameObject cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		Add<PlayerCamera>(cam);

		GameObject ui = Make("UI Root");
		// Tagged "joystick", the tag HaedMove searches for and the one Program's stick command
		// looks up.
		Add<JoyStickC>(Make("Joystick", "joystick", ui));
		Add<UIFireButtonNew>(Make("FireButton", null, ui));
		GameObject score = Make("Score", null, ui);
		score.AddComponent<UILabel>().text = "0";
		Add<UIScoreUp>(score);
		GameObject lives = Make("Life", null, ui);
		lives.AddComponent<UILabel>();
		Add<UILifeDisplay>(lives);
		GameObject bar = Make("EnergyBar", "slider", ui);
		bar.AddComponent<UISlider>();
		Add<UIEnergyBar>(bar);
		GameObject text = Make("LevelText", "teston", ui);
		text.AddComponent<UILabel>();
		Add<UILevelText>(text);
		// The tag is the word "null", not a missing tag.
		GameObject warning = Make("RedWarning", "null", ui);
		UIRedWarning red = Add<UIRedWarning>(warning);
		red.red = Make("Red", null, warning);
		red.red.AddComponent<UISprite>().spriteName = "red";
		Make("ItemLabel", "eatItem", ui).AddComponent<UILabel>();
		GameObject bossPanel = Make("BossPanel", null, ui);
		Make("BossSlider", "bosslider", bossPanel).AddComponent<UISlider>();
		// The icon name starts with the stage number: stage 3 gives "3boss_icon(normal)".
		Make("BossIcon", "bosssprite", bossPanel).AddComponent<UISprite>().spriteName = n + "boss_icon(normal)";

		GameObject fireBall = Prefab("FireBall", "fire", FireLayer);
		fireBall.AddComponent<tk2dSprite>();
		Trigger(fireBall, 3);
		fireBall.AddComponent<BallMove>();
		// UIFireButtonNew takes its balls from FireBallManager, which gets the fire ball prefab
		// here.
		Add<FireBallManager>(Make("FireBallManager"))._fireballPrefab = fireBall;

		GameObject enemyManager = Make("EnemyManager");
		// The prefab names match the bulletName strings that the enemy builders below set, such as
		// "Bullet_red".
		Add<BulletManager>(enemyManager).bullet = new[] { Shot("Bullet_red"), Shot("Bullet_yellow"), Shot("Bullet_blue") };
		Add<MissileManager>(enemyManager).missilebullet = new[] { Shot("Missile_1", true), Shot("Missile_2", true) };
		Add<ThGunManamger>(enemyManager)._fireballPrefab = Shot("Bullet_boss");
		Add<Stage5KikonManager>(enemyManager)._fireballPrefab = Shot("Kikon");
		Add<Stage5LaserManager>(enemyManager)._fireballPrefab = Shot("Laser");
		RespwnManager respwn = Add<RespwnManager>(enemyManager);
		// The enemy prefab names Plane, Cobra, Ufo and MissileCarrier are the names
		// RespwnManager.EnemyObject matches.
		respwn.enemy = new[] { Plane(), Cobra(), Ufo(), MissileCarrier() };
		// With a single formation, RespwnManager's Random.Range(0, 1) picks it every time.
		respwn.formation = new[] { Formation(respwn.enemy) };

		GameLevelManager level = Add<GameLevelManager>(Make("GameLevelManager"));
		level.CureItem = energy;
		level.BossPanel = bossPanel;
		// Any n other than 1 to 4 builds the stage 5 bosses.
		switch (n)
		{
			case 1: level.MidBoss = MidBoss1(); level.Boss = Boss1(); break;
			case 2: level.MidBoss = Bomber(false); level.Boss = Bomber(true); break;
			case 3: level.MidBoss = MidBoss3(); level.Boss = Boss3(); break;
			case 4: level.MidBoss = MidBoss4(); level.Boss = Boss4(); break;
			default: level.MidBoss = MidBoss5(); level.Boss = Boss5(); break;
		}
	}

	// ---- enemies ----------------------------------------------------------------------------

	static GameObject Enemy(string name, out Transform smoke)
	{
		// Every enemy is tagged "enemy" on the enemy layer, has a trigger of radius 5, and hands
		// back the transform of its Smoke child.
		GameObject go = Prefab(name, "enemy", EnemyLayer);
		go.AddComponent<tk2dSprite>();
		Trigger(go, 5);
		smoke = Anim(go, "Smoke").transform;
		return go;
	}

	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		// A child takes its parent's layer, so gun positions sit on the enemy layer with their
		// owner.
		GameObject go = Make(name, null, parent, parent.layer);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Plane()
	{
		GameObject go = Enemy("Plane", out Transform smoke);
		Stage1Enemy move = Add<Stage1Enemy>(go);
		Names(move);
		move.enemyMoveSpeed = 20;
		// x = -4 puts the muzzle in front, since the art faces left.
		move.BulletPos = Child(go, "BulletPos", -4);
		BulletShoot shoot = Add<BulletShoot>(move.BulletPos);
		shoot.bulletName = "Bullet_red";
		shoot.bulletSpeed = 40;
		shoot.bulletType = 1;
		EnemyHit hit = Add<EnemyHit>(go);
		hit.smoke = smoke;
		hit.item = coin;
		hit.Explo = explosion;
		return go;
	}

	static GameObject Cobra()
	{
		GameObject go = Enemy("Cobra", out Transform smoke);
		CobraMove move = Add<CobraMove>(go);
		Names(move);
		move.enemyMoveSpeed = 25;
		move.ShootPos = Child(go, "ShootPos", -4);
		CobraShoot shoot = Add<CobraShoot>(move.ShootPos);
		shoot.bulletName = "Bullet_blue";
		shoot.bulletSpeed = 40;
		EnemyCobraHit hit = Add<EnemyCobraHit>(go);
		hit.smoke = smoke;
		hit.level = EnemyCobraHit.EnemyLevel.level1;
		hit.item = bomb;
		return go;
	}

	static GameObject Ufo()
	{
		GameObject go = Enemy("Ufo", out Transform smoke);
		UfoMove move = Add<UfoMove>(go);
		move.enemyMoveSpeed = 15;
		move.BulletPos = Child(go, "BulletPos");
		UFOBulletShoot shoot = Add<UFOBulletShoot>(move.BulletPos);
		shoot.bulletName = "Bullet_yellow";
		shoot.bulletSpeed = 40;
		shoot.bulletType = 1;
		Add<UfoShoot>(move.BulletPos).bulletSpeed = 60;
		EnemyUFOHit hit = Add<EnemyUFOHit>(go);
		hit.smoke = smoke;
		hit.level = EnemyUFOHit.EnemyLevel.level2;
		hit.item = coin;
		return go;
	}

	static GameObject MissileCarrier()
	{
		GameObject go = Enemy("MissileCarrier", out Transform smoke);
		Stage1Enemy move = Add<Stage1Enemy>(go);
		Names(move);
		move.enemyMoveSpeed = 12;
		// The first shot and the time between shots are both set to 8.
		move.startShootTime = move.shootSecondsTiem = 8;
		move.BulletPos = Child(go, "BulletPos", -4);
		BulletShoot shoot = Add<BulletShoot>(move.BulletPos);
		shoot.bulletName = "Bullet_red";
		shoot.bulletSpeed = 40;
		Add<EnemyMissilBullet>(go).BulletPos = Child(go, "MissilePos", -6);
		// Found again by the name given one line up, so the two names must stay the same.
		MissilShoot missile = Add<MissilShoot>(go.transform.Find("MissilePos").gameObject);
		missile.MissileName = "Missile_1";
		missile.MissileSpeed = 50;
		EnemyHit hit = Add<EnemyHit>(go);
		hit.smoke = smoke;
		hit.level = EnemyHit.EnemyLevel.level1;
		hit.item = energy;
		hit.Explo = explosion;
		Add<DistanceFar>(go);
		return go;
	}

	static GameObject Formation(GameObject[] kinds)
	{
		GameObject go = Prefab("Formation");
		PenDaeMove pen = Add<PenDaeMove>(go);
		pen.enemyObject = kinds;
		Transform[][] pens = new Transform[4][];
		for (int k = 0; k < 4; k++)
		{
			pens[k] = new Transform[k + 2];
			// Each row k has k + 2 slots 15 apart and centred on 0, raised by 3 per row: row k = 1
			// has 3 slots at x -15, 0 and 15, with y 3.
			for (int i = 0; i < k + 2; i++) pens[k][i] = Child(go, "pen" + (k + 2) + "_" + i, i * 15 - (k + 1) * 7.5f, k * 3).transform;
		}
		pen.pen2 = pens[0]; pen.pen3 = pens[1]; pen.pen4 = pens[2]; pen.pen5 = pens[3];
		return go;
	}

	// ---- bosses -----------------------------------------------------------------------------

	static GameObject BossBody(string name, out tk2dAnimatedSprite[] smoke)
	{
		GameObject go = Prefab(name, "boss", EnemyLayer);
		go.AddComponent<tk2dSprite>();
		// Bosses get a larger trigger of radius 12 and two smoke animations.
		Trigger(go, 12);
		smoke = new[] { Anim(go, "Smoke1"), Anim(go, "Smoke2") };
		return go;
	}

	static Transform Weapon<T>(GameObject boss, string name, float x = -10, bool flash = false) where T : Component
	{
		// The weapon defaults to x = -10, in front of the boss, and its muzzle child sits at -2,2
		// from the weapon.
		GameObject go = Child(boss, name, x);
		if (flash) Anim(go, "Flash");
		Add<T>(go);
		Child(go, name + "Muzzle", -2, 2);
		return go.transform;
	}

	static GameObject MidBoss1()
	{
		GameObject go = BossBody("MidBoss1", out tk2dAnimatedSprite[] smoke);
		Stage1MidBossMove m = Add<Stage1MidBossMove>(go);
		m.followSpeed = 20;
		m.aniSprite = smoke;
		m.item = new[] { coin, bomb };
		m.NomalColor = new Color32(255, 255, 255, 255);
		m.HitColor = new Color32(255, 250, 208, 255);
		Transform gun = Weapon<Bulletb>(go, "Gun");
		gun.GetComponent<Bulletb>().bulletName = "Bullet_red";
		m.Weapon = new[] { gun.gameObject };
		return go;
	}

	static GameObject Boss1()
	{
		GameObject go = BossBody("Boss1", out tk2dAnimatedSprite[] smoke);
		Stage1Boss b = Add<Stage1Boss>(go);
		b.aniSprite = smoke;
		b.DieDorpItem = new[] { coin, life, bomb };
		b.NomalColor = new Color32(255, 255, 255, 255);
		b.HitColor = new Color32(255, 250, 208, 255);
		Transform gun = Weapon<Bulletb>(go, "Gun", 10);
		gun.GetComponent<Bulletb>().bulletName = "Bullet_yellow";
		// The machine gun, with a Flash animation, is listed first, and then the gun at x = 10.
		b.Weapon = new[] { Weapon<Kigrhks>(go, "MachineGun", -10, true), gun };
		return go;
	}

	/// <summary>Stage 2's bomber, as mid boss (no boss bar, no clear) and as last boss.</summary>
	static GameObject Bomber(bool last)
	{
		GameObject go = BossBody(last ? "Boss2" : "MidBoss2", out tk2dAnimatedSprite[] smoke);
		Stage2MidBossMove b = Add<Stage2MidBossMove>(go);
		b.bt = last ? Stage2MidBossMove.BossType.lastBoss : Stage2MidBossMove.BossType.midBoss;
		// The mid boss gets stage number 6 and clear points 50; the last boss gets 2 and 300.
		b.BossStageNumber = last ? 2 : 6;
		b.bossClearPoint = last ? 300 : 50;
		b._moveSpeed = 30;
		b.SmokeaniSprite = smoke;
		b.DieDropItem = new[] { coin, bomb };
		b.NomalColor = new Color32(255, 255, 255, 255);
		b.HitColor = new Color32(255, 250, 208, 255);
		b.Weapon = new[] { Weapon<Stage2MidBossBullet>(go, "Gun", -10, true) };
		b.bombPos = Child(go, "BombPos", 0, -6).transform;
		b.bombOpneAni = Anim(go, "BombBay");
		// Each call makes its own Bomb prefab, so the mid boss and the last boss do not share one.
		GameObject shell = Prefab("Bomb", "bullet", EnemyBulletLayer);
		shell.AddComponent<tk2dSprite>();
		Trigger(shell, 3);
		Add<Stage2MidBossMissile>(shell).NormalEffect = explosion;
		shell.GetComponent<Stage2MidBossMissile>().EffectImage = explosion;
		b.Bomb = shell;
		return go;
	}

	static GameObject MidBoss3()
	{
		GameObject go = BossBody("MidBoss3", out tk2dAnimatedSprite[] smoke);
		Stage3MidBossMove m = Add<Stage3MidBossMove>(go);
		m.SmokeaniSprite = smoke;
		m.DieDropItem = new[] { coin, bomb };
		Transform gun = Weapon<Stage3MidBossBullet>(go, "MissileGun");
		gun.GetComponent<Stage3MidBossBullet>().Missail = Shot("Missile_3", true);
		m.Weapon = new[] { gun };
		return go;
	}

	/// <summary>Four rockets under one mover; the last rocket brings Stage3BossLastHit.</summary>
	static GameObject Boss3()
	{
		// The last rocket is built first because every rocket below holds it as LastBoss; it is
		// not parented under Boss3.
		GameObject last = BossBody("Boss3Last", out tk2dAnimatedSprite[] lastSmoke);
		Stage3BossLastHit l = Add<Stage3BossLastHit>(last);
		l.aniSprite = lastSmoke;
		l.BossStageNumber = 3;
		l.bossClearPoint = 300;
		l.DieDorpItem = new[] { coin, life };
		l.Weapon = new[] { Weapon<Stage3BossBullet>(last, "Laser") };

		GameObject go = Prefab("Boss3");
		Stage3BossMove mover = Add<Stage3BossMove>(go);
		for (int i = 0; i < 4; i++)
		{
			// Names count down while positions go up: i = 0 is Rocket4 at x = -45 and i = 3 is
			// Rocket1 at x = 45, and nr takes i.
			GameObject rocket = BossBody("Rocket" + (4 - i), out tk2dAnimatedSprite[] smoke);
			rocket.transform.parent = go.transform;
			rocket.transform.localPosition = new Vector3(i * 30 - 45, 0, 0);
			Stage3BossHit hit = Add<Stage3BossHit>(rocket);
			hit.nr = (Stage3BossHit.NumRoket)i;
			hit.s3bm = mover;
			hit.aniSprite = smoke;
			hit.bossClearPoint = 100;
			hit.DieDorpItem = new[] { coin };
			hit.Weapon = new[] { Weapon<Stage3BossBullet>(rocket, "Laser") };
			hit.LastBoss = last;
		}
		return go;
	}

	static GameObject MidBoss4()
	{
		GameObject go = BossBody("MidBoss4", out tk2dAnimatedSprite[] smoke);
		Stage4MidBossMove m = Add<Stage4MidBossMove>(go);
		m.moveSpeed = 80;
		m.smoke = Child(go, "Trail", 8).AddComponent<tk2dSprite>();
		m.LeftSideSomke = new[] { Child(go, "TrailL") };
		m.RigthSideSomke = new[] { Child(go, "TrailR") };
		m.TopSomke = new[] { Child(go, "TrailTop") };
		m._45LeftSomke = new[] { Child(go, "Trail45L") };
		m._45RightSomke = new[] { Child(go, "Trail45R") };
		Stage4MidBossHit hit = Add<Stage4MidBossHit>(go);
		hit.SmokeaniSprite = smoke;
		hit.DieDropItem = new[] { coin, bomb };
		// An empty array rather than null for a boss with no weapons.
		hit.Weapon = new Transform[0];
		return go;
	}

	static GameObject Boss4()
	{
		GameObject go = BossBody("Boss4", out tk2dAnimatedSprite[] smoke);
		Stage4BossMove b = Add<Stage4BossMove>(go);
		b.BossStageNumber = 4;
		b.SmokeaniSprite = smoke;
		b.DieDropItem = new[] { coin, life };
		b.NomalColor = new Color32(255, 255, 255, 255);
		b.HitColor = new Color32(255, 250, 208, 255);
		b.Weapon = new[] { Weapon<Stage4BossMissileFire>(go, "Launcher") };
		return go;
	}

	static GameObject MidBoss5()
	{
		GameObject go = BossBody("MidBoss5", out tk2dAnimatedSprite[] smoke);
		// The only boss given a start position here, at 200,80.
		go.transform.position = new Vector3(200, 80, 0);
		Add<MidBossUpdown>(go);
		SmoothFllowBoss follow = Add<SmoothFllowBoss>(go);
		follow.Distance = 60;
		follow.smoothTime = 1.5f;
		// The stage 5 mid boss uses the same hit script as stage 4's.
		Stage4MidBossHit hit = Add<Stage4MidBossHit>(go);
		hit.SmokeaniSprite = smoke;
		hit.DieDropItem = new[] { coin, bomb };
		hit.Weapon = new Transform[0];
		return go;
	}

	static GameObject Boss5()
	{
		GameObject go = BossBody("Boss5", out tk2dAnimatedSprite[] smoke);
		Stage5BossMvoe b = Add<Stage5BossMvoe>(go);
		b._moveSpeed = 30;
		b.BossStageNumber = 5;
		b.bossClearPoint = 300;
		b.SmokeaniSprite = smoke;
		b.DieDropItem = new[] { coin, life };
		b.NomalColor = new Color32(255, 255, 255, 255);
		b.HitColor = new Color32(255, 250, 208, 255);
		b.Weapon = new[] { Weapon<Stage5BossKikon>(go, "Kikon") };
		Transform gun = Weapon<Stage5Bullet>(go, "Gun", 10);
		gun.GetComponent<Stage5Bullet>().bulletName = "Bullet_red";
		// The gun is a child of Boss5 but not in its Weapon list; Stage5BossBulletFire holds it.
		Add<Stage5BossBulletFire>(go).Weapon = gun.gameObject;
		return go;
	}

	// ---- menu -------------------------------------------------------------------------------

	public static void Menu()
	{
		// The menu builds no stage managers, dragon or camera, only the coin, shop and dragon
		// select objects.
		Engine.Reset();
		Sounds();
		Add<CoinManager>(Make("CoinManager"));
		Add<DragonSettingManager>(Make("DragonSettingManager"));
		GameObject ui = Make("UI Root");
		GameObject coins = Make("Coin", null, ui);
		coins.AddComponent<UILabel>();
		Add<UIMainCoinDisplay>(coins);

		GameObject shopObject = Make("Shop", null, ui);
		DragonShopManager shop = Add<DragonShopManager>(shopObject);
		// Prices for the five shop slots, named from 2: Owned2 and Price2 at index 0 cost 2000,
		// and Price6 costs 4000.
		int[] price = { 2000, 2500, 2500, 3000, 4000 };
		shop.dragonchack = new GameObject[5];
		shop.dragonlabel = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			shop.dragonchack[i] = Make("Owned" + (i + 2), null, shopObject);
			shop.dragonchack[i].AddComponent<UISprite>().spriteName = "check";
			shop.dragonlabel[i] = Make("Price" + (i + 2), null, shopObject).AddComponent<UILabel>();
			shop.dragonlabel[i].text = price[i].ToString();
		}
		shop.MoreCoinPanel = Prefab("MoreCoinPanel");
		shop.MoreCoinPanel.AddComponent<UILabel>().text = "MORE COINS?";

		GameObject select = Make("DragonSelect", null, ui);
		DragonSelect dragonSelect = Add<DragonSelect>(select);
		dragonSelect.check = new GameObject[6];
		// Six selection checks named Selected1 to Selected6, one more than the shop's five slots.
		for (int i = 0; i < 6; i++)
		{
			dragonSelect.check[i] = Make("Selected" + (i + 1), null, select);
			dragonSelect.check[i].AddComponent<UISprite>().spriteName = "dragon" + (i + 1);
		}
		Add<DragonStoneGameCenter>(Make("DragonStoneGameCenter"));
		Add<PadController>(Make("PadController"));
	}
}
