using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the engine's scene files would hold, made in code: objects with their tags, layers and
/// components, laid out along one ground line (its top at y -3.5, from x -8.5 to 8.5), Texts,
/// Buttons wired to the script methods that they serve, and prefabs kept out of the scene.
/// </summary>
public static class SceneKit
{
	public const int GroundLayer = 8;
	public const float Floor = -3f;

	public static GameObject Obj(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	public static GameObject Box(this GameObject g, float width, float height, bool trigger = false)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return g;
	}

	public static GameObject Circle(this GameObject g, float radius, bool trigger = false)
	{
		var circle = g.AddComponent<CircleCollider2D>();
		circle.radius = radius;
		circle.isTrigger = trigger;
		return g;
	}

	/// <summary>Something to stand on: a solid box on the ground layer.</summary>
	public static GameObject Solid(string name, float x, float y, float width, float height, string tag = "Untagged")
	{
		var g = Obj(name, x, y, tag).Box(width, height);
		g.layer = GroundLayer;
		return g;
	}

	public static GameObject Prefab(string name, string tag = "Untagged")
	{
		var g = Engine.Prefab(name);
		g.tag = tag;
		return g;
	}

	public static Transform Point(string name, float x, float y) => Obj(name, x, y).transform;

	public static Text Text(string name, string tag = "Untagged", GameObject parent = null)
		=> Obj(name, 0, 4, tag, parent).AddComponent<Text>();

	public static Button Button(string name, UnityAction action, GameObject parent = null, string tag = "Untagged")
	{
		var button = Obj(name, 0, 4, tag, parent).AddComponent<Button>();
		button.onClick.AddListener(action);
		return button;
	}

	/// <summary>A trigger item in the scene, and a prefab like it for its spawner.</summary>
	public static GameObject Item(string name, string tag, float x, float y = Floor)
	{
		Obj(name, x, y, tag).Circle(0.3f, true);
		return Prefab(name, tag).Circle(0.3f, true);
	}

	/// <summary>A spawner of CoinN1_Script's shape, with its coin in the scene and a spawn point at it.</summary>
	public static void Coin<T>(string tag, float x, float y = Floor) where T : Component, new()
	{
		dynamic spawner = Obj(typeof(T).Name, x, 5).AddComponent<T>();
		spawner.Coin = Item(tag, tag, x, y);
		spawner.spawnPoints = new[] { Point(tag + "Spawn", x, y) };
	}

	/// <summary>A timed spawner (Star, Power_Script and their like): its item in the scene, and its prefab.</summary>
	public static void Timed<T>(string item, string tag, float x, float y = Floor) where T : Component, new()
	{
		dynamic spawner = Obj(typeof(T).Name, x, 5).AddComponent<T>();
		spawner.spawnObject = Item(item, tag, x, y);
		spawner.spawnPoints = new[] { Point(item + "Spawn", x, y) };
	}

	/// <summary>The coins of every scene: good ones right of the start, bad ones left of it.</summary>
	public static void Coins()
	{
		Coin<CoinP_Script>("Coin", 1.5f);
		Coin<CoinP2_Script>("CoinP2", 2.5f);
		Coin<CoinP3_Script>("CoinP3", 3.5f);
		Coin<CoinP4_Script>("CoinP4", 4.5f);
		Coin<CoinP5_Script>("CoinP5", 5.5f);
		Coin<CoinP6_Script>("CoinP6", 6.5f);
		Coin<CoinN1_Script>("CoinN1", -1.5f);
		Coin<CoinN2_Script>("CoinN2", -2.5f);
		Coin<CoinN3_Script>("CoinN3", -3.5f);
	}

	/// <summary>A ball in play, tagged Ball.</summary>
	public static GameObject Ball<T>(string name, float x, float y = -1) where T : Component, new()
	{
		var ball = Obj(name, x, y, "Ball").Circle(0.5f);
		ball.AddComponent<T>();
		return ball;
	}

	/// <summary>A falling-enemy controller with its spawn points up high and its Ball prefab, and
	/// one such enemy in the scene.</summary>
	public static void Enemy<TController, TEnemy>(string name, bool circle, float x, params float[] spawnX)
		where TController : Component, new() where TEnemy : Component, new()
	{
		dynamic controller = Obj(typeof(TController).Name, x, 6).AddComponent<TController>();
		var prefab = Prefab(name, "Ball");
		controller.Ball = circle ? prefab.Circle(0.5f) : prefab.Box(1, 1);
		prefab.AddComponent<TEnemy>();
		controller.spawnPoints = spawnX.Select(sx => Point(name + "Spawn", sx, 5)).ToArray();
		var enemy = Obj(name, x, 2, "Ball");
		(circle ? enemy.Circle(0.5f) : enemy.Box(1, 1)).AddComponent<TEnemy>();
	}

	/// <summary>The player's body: tag Player, a Rigidbody2D, a circle and a box of one size, an Animator
	/// and a GroundCheck child at its feet.</summary>
	public static GameObject Player(float x)
	{
		var player = Obj("Player", x, Floor, "Player").Circle(0.5f).Box(1, 1);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		Obj("GroundCheck", x, Floor - 0.5f, parent: player);
		return player;
	}

	/// <summary>A bullet prefab: a trigger with a kinematic body, tag Bullet.</summary>
	public static GameObject Bullet<T>(string name, float force) where T : Component, new()
	{
		var bullet = Prefab(name, "Bullet").Box(0.2f, 0.2f, true);
		bullet.AddComponent<Rigidbody2D>().isKinematic = true;
		dynamic script = bullet.AddComponent<T>();
		script.Bullet_Forward_Force = force;
		return bullet;
	}

	/// <summary>The player's shared fields: ground, bullets and score popups.</summary>
	public static void Arm(dynamic dim, GameObject player)
	{
		dim.groundCheck = Engine.Find("GroundCheck").transform;
		dim.whatIsGround = 1 << GroundLayer;
		dim.bullettoright = Bullet<Bullet2>("bullettoright", 10);
		dim.bullettoleft = Bullet<Bullet2>("bullettoleft", -10);
		dim.Score10 = Prefab("Score10");
		dim.Score5 = Prefab("Score5");
		dim.Score50 = Prefab("Score50");
	}

	/// <summary>A level's stage, its player with the controller TDim and its screens, and the touch
	/// controls (TTouch) on the object TouchInput.</summary>
	public static TDim Hero<TDim, TTouch>() where TDim : Component, new() where TTouch : Component, new()
	{
		Stage();
		var player = Player(0);
		UI(player);
		var dim = player.AddComponent<TDim>();
		Arm(dim, player);
		Obj("TouchInput", 0, 0).AddComponent<TTouch>();
		return dim;
	}

	/// <summary>The ground, the Wall trigger at its left end (its right end is open), and the sound objects.</summary>
	public static void Stage()
	{
		Solid("Ground", 0, -4, 17, 1);
		Obj("Wall", -8.5f, -1, "Wall").Box(0.5f, 6, true);
		var audio = Obj("Audio", 0, 0);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<Audio_Script>();
	}

	/// <summary>UIManager and what its Start looks up: the panels with their buttons, the Pause button, the
	/// FakeCoinsMessage and the AdMessage. The rewarded-video button comes first, so that its script
	/// starts before UIManager hides its panel.</summary>
	public static UIManager UI(GameObject player)
	{
		var video = Obj("RewardedVideo", 0, 4, parent: Obj("PlayAnAdPanel", 0, 0, "PlayAnAd"));
		var ads = video.AddComponent<RewardedAdsVideo_Script>();
		video.AddComponent<Button>().onClick.AddListener(ads.ShowRewardedVideo);
		var ui = Obj("UIManager", 0, 0).AddComponent<UIManager>();
		ui.Dim = player;
		Button("Pause", ui.OnPause, tag: "Pause");
		Button("Howtoplay", ui.howtoplay);
		Text("FakeCoinsMessage", "FakeCoinsMessage").text = "Too many bad coins!";
		Obj("AdMessage", 0, 0, "AdMessage").AddComponent<SpriteRenderer>();
		var pause = Obj("PausePanel", 0, 0, "ShowOnPause");
		Button("Resume", ui.pauseControl, pause);
		Menu(ui, pause);
		Menu(ui, Obj("FinishPanel", 0, 0, "ShowOnFinish"));
		Button("NewHighScore", ui.NewHighScore, Obj("NewHighScorePanel", 0, 0, "NewHighScore"));
		Button("ExtraLife", ui.OnExtraLives, Obj("ExtraLivesPanel", 0, 0, "ShowOnExtraLives"));
		Button("Close", ui.close, Obj("HowtoplayPanel", 0, 0, "Howtoplay"));
		return ui;
	}

	static void Menu(UIManager ui, GameObject panel)
	{
		Button("Restart", ui.Reload, panel);
		Button("Exit", ui.ClickExit, panel);
		foreach (var scene in new[] { "Level1", "Level2", "Level3", "Challenges" })
			Button("Go" + scene, () => ui.LoadLevel(scene), panel);
	}
}
