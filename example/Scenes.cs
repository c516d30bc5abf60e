/*
 * Fills Engine.scenes with one builder per scene name, which Engine.Load runs after killing every
 * live object. Each builder creates live GameObjects through Make, adds the scripts, and only then
 * sets their fields. A script added to a live object gets Awake at once, before those fields are
 * set, while its Start waits for the next Engine.Frame and so sees them. Templates come from
 * Engine.Prefab, are not live, and reach play only as clones from Instantiate, which copy the
 * field values set here and send Awake to the clone.
 */
using UnityEngine;

// The engine's part of the scenes Start, Level1 and GameOver: their objects, built from the scripts,
// with placeholder art. Layer 8 is the ground, layer 9 the enemies.
public static class Scenes {
	public static void Register() {
		Engine.scenes["Start"] = BuildStart;
		Engine.scenes["Level1"] = BuildLevel1;
		Engine.scenes["GameOver"] = BuildGameOver;
	}

	static void BuildStart() {
		MakeCamera();
		Art(Make("Background", 0, 0), 20).AddComponent<Background>();
		SpawnStart start = Make("SpawnStart", 14, -3.8f).AddComponent<SpawnStart>();
		start.node = start.transform;
		start.tile_middle = Tile("tile_middle");
		Make("IntroPlayer", -10, -2).AddComponent<IntroPlayer>();
		Make("IntroBlue", -12, -2).AddComponent<IntroBlue>();
		Music().AddComponent<IntroMusic>();
		MenuScript menu = Box(Make("Play", 0, 0), 4, 2).AddComponent<MenuScript>();
		menu.scoreAndroidStyle = new GUIStyle();
		menu.scorePCStyle = new GUIStyle();
		GameObject speaker = Box(Make("Speaker", 7.5f, 4), 1, 1);
		speaker.AddComponent<Animator>();
		speaker.AddComponent<SpeakerScript>();
		Box(Make("Leaderboard", -7.5f, 4), 1, 1).AddComponent<LeaderScript>();
	}

	static void BuildLevel1() {
		MakeCamera();
		Art(Make("Background", 0, 0), 20).AddComponent<Background>();
		GameObject music = Music();
		GameMaster master = music.AddComponent<GameMaster>();
		master.scoreAndroidStyle = new GUIStyle();
		master.scorePCStyle = new GUIStyle();

		KillingBall ball = Prefab<KillingBall>("FireBall");
		ball.dieSound = new AudioClip { name = "die" };
		ball.gameObject.AddComponent<AudioSource>();
		ball.gameObject.AddComponent<Rigidbody2D>();
		ball.gameObject.AddComponent<CircleCollider2D>();
		GameObject player = Box(Make("Player", -6.6f, -2), 2, 2);
		player.tag = "player";
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Rigidbody2D>();
		ControlMaxl control = player.AddComponent<ControlMaxl>();
		// The player's 2 by 2 box at (-6.6, -2) spans y -3 to -1, so GroundCheck at y -3 sits on
		// its bottom edge. It is its own object and the stub Transform has no parent, so nothing
		// in this file moves it with the player.
		control.groundCheck = Make("GroundCheck", -6.6f, -3).transform;
		// 1 << 8 is 256 and 1 << 9 is 512. Physics2D.OverlapCircle tests the bit numbered by a
		// collider's layer, so these masks match the layer 8 that Tile sets and the layer 9 that
		// Monster sets.
		control.whatIsGround = 1 << 8;
		control.whatIsEnemy = 1 << 9;
		control.laserSound = new AudioClip { name = "laser" };
		control.dieSound = new AudioClip { name = "die" };
		control.jumpSound = new AudioClip { name = "jump" };
		control.enemyDiesSound = new AudioClip { name = "enemyDies" };
		// The fire ball is a non-live template, so it gets no messages or contacts until it is
		// cloned.
		control.fireBall = ball.gameObject;

		SpawnGround ground = Make("SpawnGround", 14, -3.8f).AddComponent<SpawnGround>();
		ground.node = ground.transform;
		ground.tile_left = Tile("tile_left");
		ground.tile_right = Tile("tile_right");
		ground.tile_middle = Tile("tile_middle");

		SpawnMonster monsters = Make("SpawnMonster", 12, -2).AddComponent<SpawnMonster>();
		monsters.node = monsters.transform;
		monsters.monsterDevil = Monster<NormalDevil>("enemy");
		monsters.poorMonsterDevil = Monster<PoorDevil>("poorDevil");
		monsters.duck = Monster<MoveDuck>("duck");
		monsters.flameGuy = Monster<FlameGuyMove>("flameguy");

		CoinScript pickups = Make("CoinScript", 4, -2).AddComponent<CoinScript>();
		pickups.node = pickups.transform;
		// Two clips are shared: coin and bonus hold the same coinAudio, and bonus, fire and sun
		// hold the same bonusAudio.
		AudioClip coinAudio = new AudioClip { name = "coin" }, bonusAudio = new AudioClip { name = "bonus" };
		CoinCollider coin = Prefab<CoinCollider>("Coin");
		coin.coinAudio = coinAudio;
		pickups.coin = coin.gameObject;
		BonusCollider bonus = Prefab<BonusCollider>("Bonus");
		bonus.coinAudio = coinAudio;
		bonus.bonusAudio = bonusAudio;
		pickups.bonus = bonus.gameObject;
		FireCollider fire = Prefab<FireCollider>("FireBonus");
		fire.bonusAudio = bonusAudio;
		pickups.fireBonus = fire.gameObject;
		SunCollider sun = Prefab<SunCollider>("Sun");
		sun.bonusAudio = bonusAudio;
		pickups.sun = sun.gameObject;

		// A 40 by 2 box centred at y -5.25 covers x -20 to 20 and y -6.25 to -4.25, below the
		// player's starting box.
		Box(Make("KillZone", 0, -5.25f), 40, 2).AddComponent<GameOver>();
	}

	static void BuildGameOver() {
		MakeCamera();
		Restart restart = Make("Restart", 0, 0).AddComponent<Restart>();
		restart.scoreAndroidStyle = new GUIStyle();
		restart.scorePCStyle = new GUIStyle();
		// Post at (3, -2) and Home at (-3, -2) each get a 2 by 2 box, so a touch reaches their
		// OnMouseDown through Physics2D.OverlapPoint. Each also gets a renderer whose enabled flag
		// the tests read.
		restart.post = Box(Art(Make("Post", 3, -2), 2), 2, 2);
		restart.post.AddComponent<PostToGPS>();
		restart.main = Box(Art(Make("Home", -3, -2), 2), 2, 2);
		restart.main.AddComponent<HomeScript>();
		Music().AddComponent<GameOverMusic>();
	}

	static GameObject Make(string name, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector2(x, y);
		return g;
	}

	/// <summary>
	/// T is added to a non-live template, so AddComponent calls no Awake on it.
	/// </summary>
	static T Prefab<T>(string name) where T : MonoBehaviour, new() {
		return Engine.Prefab(name).AddComponent<T>();
	}

	static void MakeCamera() {
		GameObject camera = Make("Main Camera", 0, 0);
		camera.AddComponent<Camera>();
		CameraInit init = camera.AddComponent<CameraInit>();
		init.aspectX = 16;
		init.aspectY = 9;
	}

	static GameObject Music() {
		GameObject music = Make("Music", 0, 0);
		music.AddComponent<AudioSource>();
		return music;
	}

	static GameObject Box(GameObject g, float width, float height) {
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}

	// A blank placeholder for the art: a renderer whose bounds are width wide.
	static GameObject Art(GameObject g, float width) {
		g.AddComponent<Renderer>().bounds.size = new Vector3(width, width, 0);
		return g;
	}

	static GameObject Tile(string name) {
		// Each tile is a non-live template on layer 8, the bit that whatIsGround selects, with art
		// 1.6 wide.
		GameObject tile = Art(Engine.Prefab(name), 1.6f);
		tile.layer = 8;
		return tile;
	}

	static GameObject Monster<T>(string tag) where T : MonoBehaviour, new() {
		// The tag is the template's name. Instantiate copies tag and layer, so every clone can be
		// told apart by its tag, as RuleTests does.
		GameObject monster = Box(Prefab<T>(tag).gameObject, 1.5f, 2);
		monster.tag = tag;
		monster.layer = 9;
		monster.AddComponent<Rigidbody2D>();
		monster.AddComponent<Animator>();
		return monster;
	}
}
