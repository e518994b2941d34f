using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: builds each level that the scripts load by name, every script on its own
/// object, the fields it reads set and its references joined.
/// </summary>
public static class Levels
{
	public const string First = "loadingScene";

	// The layers of the play level's platforms.
	const int Ground = 8, Breakable = 9, PowerUp = 10, Child = 11;

	/// <summary>A new start of the game: the levels registered and the first one loaded.</summary>
	public static void Start()
	{
		Engine.End();
		Engine.Levels[First] = Loading;
		Engine.Levels["menuScene"] = Menu;
		Engine.Levels["helpScene"] = GoingBack;
		Engine.Levels["aboutScene"] = GoingBack;
		Engine.Levels["monkeyJump"] = Play;
		Engine.Levels["gameOver"] = GameOver;
		Application.LoadLevel(First);
		Engine.Frame();
	}

	static void Loading()
	{
		Add<LoadingMenuScene>("loader").alverenLogo = Gui("logo", 0.5f, 0.5f, Art("alverenLogo")).gameObject;
		// Kept across levels by its own Awake.
		Add<SingletonSoundScript>("sound");
		MainCamera();
		Add<SettingFrameRateScript>("frameRate");
	}

	static void Menu()
	{
		var menu = Add<MenuScript>("menu");
		menu.play = Gui("play", 0.5f, 0.6f, menu.playUp);
		menu.helpButton = Gui("help", 0.5f, 0.45f, menu.helpUp);
		menu.leaderboardButton = Gui("leaderboard", 0.5f, 0.3f, menu.leaderUp);
		menu.creditsButton = Gui("credits", 0.5f, 0.15f, menu.creditsUp);
		menu.musicButton = Gui("music", 0.15f, 0.9f, menu.musicOn);
		menu.soundButton = Gui("sound", 0.85f, 0.9f, menu.soundOn);
		MainCamera();
	}

	/// <summary>The help and the credits levels.</summary>
	static void GoingBack()
	{
		var back = Add<GoingBackScript>("goingBack");
		back.backButton = Gui("back", 0.15f, 0.9f, back.backUp);
	}

	static void Play()
	{
		GameObject player = Make("player", 0, 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		Box(player, 0.5f, 0.8f, false);
		player.AddComponent<Animator>();
		player.AddComponent<Renderer>();
		var jump = player.AddComponent<PlatformJumpScript>();
		jump.groundCheck = Make("groundCheck", 0, -0.45f, player.transform).transform;
		jump.whatIsGround = 1 << Ground;
		jump.breakablePlatform = 1 << Breakable;
		jump.powerUpPlatform = 1 << PowerUp;
		jump.childPlatform = 1 << Child;
		GameObject foot = Make("foot", 0, -0.4f, player.transform);
		foot.tag = "PlayerFoot";
		Box(foot, 0.4f, 0.1f, true);

		// The camera follows the player; the destructor just below its view puts passed platforms
		// away and starts the fall that the lower wall ends.
		GameObject camera = MainCamera();
		camera.AddComponent<NewCameraFollow>().player = player.transform;
		GameObject wall = Make("lowerWall", 0, -30);
		Box(wall, 20, 1, true);
		wall.AddComponent<GaneshFalling>();
		GameObject destructor = Make("destructor", 0, -5, camera.transform);
		Box(destructor, 20, 1, true);
		destructor.AddComponent<DestructorScript>().downWall2 = wall.transform;

		// The prefabs, kept under an inactive holder, each with its pooler.
		Transform prefabs = Make("prefabs", 10, 10).transform;
		prefabs.gameObject.SetActive(false);
		GameObject platform = Platform("platform", "Platform", Ground, prefabs);
		platform.AddComponent<StandardPlatformAnimationScript>();
		platform.AddComponent<PlatformCollisionDetectionScript>();
		Pool<ObjectPoolerScript>(platform, 60);
		GameObject moving = Platform("movingPlatform", "Platform", Ground, prefabs);
		moving.AddComponent<MovingPlatform>().maxRight = 1.25f;
		moving.AddComponent<MovingAnimationScript>();
		Pool<MovingPlatformObjectPooler>(moving, 10);
		GameObject breakable = Platform("breakablePlatform", "PlatformWithAnimation", Breakable, prefabs);
		breakable.AddComponent<BreakingPlatformScript>();
		breakable.AddComponent<DestroyingBreakablePlatforms>();
		Pool<BreakablePlatformObjectPooler>(breakable, 6);
		Pool<BoyPlatformObjectPooler>(ChildPlatform("boy", prefabs), 5);
		Pool<GirlPlatformPooler>(ChildPlatform("girl", prefabs), 5);
		Pool<SpringPlatformPooler>(PowerUpPlatform<SpringPowerupScript>("spring", prefabs), 3);
		Pool<RocketObjectPooler>(PowerUpPlatform<RocketPowerup>("rocket", prefabs), 3);
		Pool<GadhaObjectPooler>(PickUpPlatform<GadhaPowerupScript>("gadha", prefabs), 3);
		Pool<LadduObjectPooler>(PickUpPlatform<LadduPickuupScript>("laddu", prefabs), 3);
		var spawner = Add<InstantiationScript>("instantiation");
		spawner.player = player.transform;
		spawner.initialYPos = -2;
		spawner.deltaDistanceIncrementValue = 20;
		spawner.minNormal = 2;
		spawner.maxNormal = 15;
		spawner.timeLimitForIns = 0;

		// Score, best score and the celebration when the best is beaten.
		GameObject score = Make("score", -2, 3.2f, camera.transform);
		Add<ScoreCalculator>("scoreCalculator").scoreText = score.AddComponent<TextMesh>();
		GameObject shiva = Make("shiva", 0, 0, camera.transform);
		shiva.AddComponent<Animator>();
		shiva.AddComponent<Renderer>();
		shiva.AddComponent<AnimatingShiva>();
		shiva.SetActive(false);
		Add<HighScoreManager>("highScoreManager").shiva = shiva;
		var gameOver = Add<GameOverScript>("gameOverScript");
		gameOver.gameOverText = Label("gameOverText", 0.5f, 0.6f);
		gameOver.currentScore = Label("currentScore", 0.5f, 0.5f);
		gameOver.highScore = Label("highScore", 0.5f, 0.4f);

		// The pause button and the pause menu.
		var pause = Add<MakePhoneNotSleep>("makePhoneNotSleep");
		pause.pauseGUI = Gui("pause", 0.9f, 0.95f, pause.pauseButtonUp);
		GameObject pauseMenu = Make("pauseGuiStuff", 0, 0);
		pause.pauseGuiStuff = pauseMenu;
		pause.pauseBG = Gui("pauseBG", 0.5f, 0.45f, Art("pauseBG"), pauseMenu.transform);
		pause.pauseBG.transform.localScale = new Vector3(0.8f, 0.7f, 1);
		pause.menuButton = Gui("menu", 0.5f, 0.65f, pause.menuButtonUp, pauseMenu.transform);
		pause.restartButton = Gui("restart", 0.5f, 0.5f, pause.restartButtonUp, pauseMenu.transform);
		pause.playButton = Gui("play", 0.5f, 0.35f, pause.playButtonUp, pauseMenu.transform);
		pause.musicButotn = Gui("music", 0.3f, 0.2f, pause.musicOn, pauseMenu.transform);
		pause.soundButton = Gui("sound", 0.7f, 0.2f, pause.soundOn, pauseMenu.transform);
		pauseMenu.SetActive(false);

		// Scenery: past height 379 the background store, seen by its own camera, switches on.
		var background = Add<BackgroundMoving>("backgroundMoving");
		background.referenceTarget = player.transform;
		background.bgCloud = Sprite("cloud", 0, 3);
		background.bgMountain = Sprite("mountain", 0, -3);
		// The planets start out of their camera's view and cross it to the mirror of their start.
		GameObject store = Make("bgObjectsStorage", 0, 50);
		var planets = store.AddComponent<EnablingBGObjects>();
		planets.smallplanet1 = Planet("smallPlanet1", 3, 1, store.transform, true);
		planets.smallPlanet2 = Planet("smallPlanet2", -3, -1, store.transform, false);
		planets.secondCamera = Make("secondCamera", 0, 0, store.transform);
		planets.secondCamera.AddComponent<Camera>().orthographicSize = 3.6f;
		planets.secondCamera.SetActive(false);
		store.SetActive(false);
		background.bgObjectsStorage = store;
		Sprite("bgImage", 0, 385).AddComponent<BGImageMovement>().speed = 2;
		Add<SettingFrameRateScript>("frameRate");
	}

	static void GameOver()
	{
		MainCamera();
		GameObject score = Make("score", 0, 1);
		score.AddComponent<TextMesh>();
		var getting = score.AddComponent<GettingPlayerScore>();
		getting.highScoreText = Make("best", 0, 0).AddComponent<TextMesh>();
		getting.newRecordTexture = Gui("newRecord", 0.5f, 0.75f, Art("newRecordTexture")).gameObject;
		getting.newRecordTexture.SetActive(false);
		var buttons = Add<ButtonScript>("buttonScript");
		buttons.menuButton = Gui("menu", 0.3f, 0.2f, buttons.menuUp);
		buttons.restartButton = Gui("restart", 0.7f, 0.2f, buttons.restartUp);
		buttons.saveButton = Gui("save", 0.5f, 0.35f, buttons.saveUp);
		Label("highScoreText", 0.5f, 0.9f).gameObject.AddComponent<UpdatingScoreGUIText>();
	}

	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3(x, y);
		return made;
	}

	/// <summary>A script on its own object, each texture and clip it holds a placeholder named after its field.</summary>
	static T Add<T>(string name) where T : MonoBehaviour, new()
	{
		T script = Make(name, 0, 0).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Texture))
				field.SetValue(script, Art(field.Name));
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name, length = 2 });
		return script;
	}

	static Texture Art(string name) => new Texture { name = name };

	static GameObject MainCamera()
	{
		GameObject camera = Make("mainCamera", 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 3.6f;
		camera.AddComponent<CameraSize>();
		return camera;
	}

	/// <summary>A button or picture on the screen, at viewport units.</summary>
	static GUITexture Gui(string name, float x, float y, Texture texture, Transform parent = null)
	{
		var gui = Make(name, x, y, parent).AddComponent<GUITexture>();
		gui.texture = texture;
		gui.transform.localScale = new Vector3(0.25f, 0.08f, 1);
		return gui;
	}

	static GUIText Label(string name, float x, float y) => Make(name, x, y).AddComponent<GUIText>();

	static GameObject Sprite(string name, float x, float y, Transform parent = null)
	{
		GameObject sprite = Make(name, x, y, parent);
		sprite.AddComponent<Renderer>();
		return sprite;
	}

	static void Box(GameObject on, float width, float height, bool isTrigger)
	{
		var box = on.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = isTrigger;
	}

	static void Pool<T>(GameObject prefab, int amount) where T : MonoBehaviour, new()
	{
		dynamic pooler = Add<T>(typeof(T).Name);
		pooler.pooledObject = prefab;
		pooler.pooledAmount = amount;
		pooler.parent = Make(prefab.name + "s", 0, 0).transform;
		// A growing pool that is full leaks a copy each time InstantiationScript asks it twice.
		pooler.willGrow = false;
	}

	static GameObject Platform(string name, string tag, int layer, Transform parent)
	{
		GameObject platform = Sprite(name, 0, 0, parent);
		platform.tag = tag;
		platform.layer = layer;
		Box(platform, 1, 0.2f, false);
		platform.AddComponent<Animator>();
		return platform;
	}

	/// <summary>A boy or girl platform: its score sprite and figure animate once the player leaves it.</summary>
	static GameObject ChildPlatform(string figure, Transform parent)
	{
		GameObject platform = Platform(figure + "Platform", "PlatformWithChild", Child, parent);
		platform.GetComponent<BoxCollider2D>().isTrigger = true;
		platform.AddComponent<ChildPlatformScript>();
		Make("scoreSprite", 0, 0.5f, platform.transform).AddComponent<Animator>();
		Sprite(figure, 0, 0.4f, platform.transform).AddComponent<Animator>();
		return platform;
	}

	/// <summary>A spring or rocket on a platform: the player's foot landing on it launches the player.</summary>
	static GameObject PowerUpPlatform<T>(string name, Transform parent) where T : MonoBehaviour, new()
	{
		GameObject platform = Platform(name + "Platform", "Platform", Ground, parent);
		GameObject powerUp = Sprite(name, 0, 0.2f, platform.transform);
		powerUp.layer = PowerUp;
		powerUp.AddComponent<Animator>();
		Box(powerUp, 0.4f, 0.2f, true);
		powerUp.AddComponent<T>();
		return platform;
	}

	/// <summary>A donkey or laddu over a platform that shows it again each time it is reused.</summary>
	static GameObject PickUpPlatform<T>(string name, Transform parent) where T : MonoBehaviour, new()
	{
		GameObject platform = Platform(name + "Platform", "Platform", Ground, parent);
		GameObject pickUp = Sprite(name, 0, 0.5f, platform.transform);
		Box(pickUp, 0.5f, 0.5f, true);
		pickUp.AddComponent<T>();
		platform.AddComponent<EnablingPlatform>().childObj = pickUp;
		return platform;
	}

	static GameObject Planet(string name, float x, float y, Transform parent, bool moveLeft)
	{
		GameObject planet = Sprite(name, x, y, parent);
		var moving = planet.AddComponent<MovingBackgroundObjects>();
		moving.moveLeft = moveLeft;
		moving.moveRight = !moveLeft;
		moving.speed = 2;
		planet.SetActive(false);
		return planet;
	}
}
