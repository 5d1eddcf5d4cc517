// The host's part of the scenes: what Unity's scene files and build settings hold for this game
// (objects, components, inspector values, tags and blank placeholder art), built in code.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// BuildPanels compares the loaded index with FirstLevel + LevelCount - 1, here 3 + 4 - 1 = 6,
	/// to leave the Next button off the last level.
	/// </summary>
	public const int FirstLevel = 3;
	/// <summary>
	/// Also sizes the menu's loading screens, one per level.
	/// </summary>
	public const int LevelCount = 4;

	// Build settings: 0 splash, 1 menu, 2 animation preview, 3 to 6 the levels.
	public static void Register()
	{
		// The order of these calls fixes each scene's build index, so it must stay in step with
		// FirstLevel.
		Host.AddLevel("Splash", BuildSplash);
		Host.AddLevel("Menu", BuildMenu);
		Host.AddLevel("Preview", BuildPreview);
		// Every level shares one builder; anything that differs by level is read at build time
		// from Application.loadedLevel, as BuildPanels does.
		for (int i = 1; i <= LevelCount; i++)
		{
			Host.AddLevel("Level" + i, BuildLevel);
		}
	}

	// ---- small builders ----

	public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3), string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// Set after parenting, so the position is relative to the parent; with no parent it is a
		// world position.
		go.transform.localPosition = position;
		// A null tag leaves the object's default tag untouched.
		if (tag != null)
		{
			go.tag = tag;
		}
		return go;
	}

	/// <summary>
	/// Returns the same object, so the call can wrap a builder, as in Inactive(Obj(...)).
	/// </summary>
	public static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	public static GameObject Prefab(GameObject go)
	{
		// Hands the object to the host as a prefab; returning it lets the call wrap Obj.
		Host.MakePrefab(go);
		return go;
	}

	public static Texture2D Tex(string name)
	{
		// A blank 4 by 4 placeholder; only its name tells the pieces of art apart.
		Texture2D texture = new Texture2D(4, 4);
		texture.name = name;
		return texture;
	}

	public static Sprite Spr(string name)
	{
		// The rect covers the whole 4 by 4 texture, with the pivot at its bottom-left corner.
		Sprite sprite = Sprite.Create(Tex(name), new Rect(0, 0, 4, 4), Vector2.zero);
		sprite.name = name;
		return sprite;
	}

	public static AudioClip Clip(string name, float seconds)
	{
		// Mono at 44100 Hz, with the sample count truncated from the length: 0.5 s gives 22050
		// samples and 120 s gives 5292000.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false, false);
	}

	public static AudioSource Sound(GameObject go, string clip, float seconds)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		// Each call makes a new clip, so no two sources share one.
		source.clip = Clip(clip, seconds);
		return source;
	}

	// Pairs of clip name and length in seconds.
	public static Animation Anim(GameObject go, params object[] clips)
	{
		Animation anim = go.AddComponent<Animation>();
		// Clips come as alternating names and lengths; each length must be a float literal,
		// because unboxing a boxed int as float throws, and an odd count reads past the end of the
		// array. Anim(go, "sway", 2f, "bend", 2f) adds two 2 s clips.
		for (int i = 0; i < clips.Length; i += 2)
		{
			// Each clip is registered under its own name.
			anim.AddClip(new AnimationClip((string)clips[i], (float)clips[i + 1]), (string)clips[i]);
		}
		return anim;
	}

	public static UILabel Label(string name, GameObject parent, string text, string tag = null)
	{
		// Goes through Obj, so the label gets its own child object, with the given tag, at the
		// parent's origin.
		UILabel label = Obj(name, parent, Vector3.zero, tag).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static UI2DSprite Sprite2D(GameObject go, string sprite)
	{
		UI2DSprite s = go.AddComponent<UI2DSprite>();
		// Each call makes a fresh placeholder sprite, named after the argument.
		s.sprite2D = Spr(sprite);
		return s;
	}

	// A button with its sprite and its label as first child.
	public static GameObject Button(string name, GameObject parent, string text, string tag = null)
	{
		// No position is passed; callers that need one set localPosition afterwards, as the
		// level's buttons do.
		GameObject go = Obj(name, parent, Vector3.zero, tag);
		Sprite2D(go, name);
		go.AddComponent<UIButton>();
		// The label is the button's first child, since it is added before anything else;
		// BuildLevel reads the mine button's label through GetChild(0).
		Label(name + " Label", go, text);
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static Camera Cam(string name, Vector3 position, string tag = null)
	{
		GameObject go = Obj(name, null, position, tag);
		// Pitched 90 degrees about x, so the camera looks straight down: the main camera from y 15
		// onto the ground, the UI camera from y -100 onto the UI root at y -110.
		go.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		return go.AddComponent<Camera>();
	}

	// ---- splash (0) ----

	public static void BuildSplash()
	{
		Splash splash = Obj("Splash").AddComponent<Splash>();
		// A wait of 2 s with the Menu scene as its target; Program waits 2.5 s before it expects
		// the menu.
		splash.waitTime = 2f;
		splash.level = "Menu";
	}

	// ---- animation preview (2) ----

	public static void BuildPreview()
	{
		GameObject character = Obj("Character");
		InputController input = character.AddComponent<InputController>();
		// The animator sits on the character object itself.
		input.animator = character.AddComponent<Animator>();
		// The five that its buttons show, in the order it indexes them.
		string[] weapons = { "AK47", "Axe", "Bat", "Shotgun", "Sniper" };
		// The array's length and order follow the names above, so index i is always weapon i.
		input.weapons = new GameObject[weapons.Length];
		for (int i = 0; i < weapons.Length; i++)
		{
			// Each weapon starts inactive as a child of the character.
			input.weapons[i] = Inactive(Obj(weapons[i], character));
		}
	}

	// ---- menu (1) ----

	public class Menu
	{
		public Option option;
		public GameObject continueButton, newGameButton, quitAlert, soundButton;
		public RadioButtons campaign, survival;
		public SwitchLanguage language;
		public OpenURL link;
		public GameObject[] loadingScreens;
	}

	/// <summary>
	/// Replaced by a new instance each time the menu scene is built; Program reaches the New Game
	/// button through it.
	/// </summary>
	public static Menu menu;

	public static void BuildMenu()
	{
		// Set first, since Radio below reads menu.continueButton through this static.
		menu = new Menu();
		Obj("Localization").AddComponent<Localization>();
		GameObject root = Obj("UI Root");

		// Index i holds the screen for Level(i + 1); Option receives the same array.
		menu.loadingScreens = new GameObject[LevelCount];
		for (int i = 0; i < LevelCount; i++)
		{
			GameObject screen = Inactive(Obj("Loading Level" + (i + 1)));
			Loading loading = screen.AddComponent<Loading>();
			loading.character = "....";
			// Each loading screen gets four dots for Loading and a label that starts empty.
			loading.loadingLabel = Label("Loading Label", screen, "");
			screen.AddComponent<Spinner>();
			menu.loadingScreens[i] = screen;
		}

		menu.newGameButton = Button("New Game", root, "New Game");
		menu.newGameButton.AddComponent<UISprite>().height = 50;
		menu.newGameButton.AddComponent<ReziseButton>();
		// Built by hand rather than with Button: a UISprite and a UIButton whose disabled colour
		// is grey, which is how a disabled Continue looks.
		menu.continueButton = Obj("Continue", root);
		menu.continueButton.AddComponent<UISprite>();
		menu.continueButton.AddComponent<UIButton>().disabledColor = Color.gray;
		Label("Continue Label", menu.continueButton, "Continue");
		menu.continueButton.AddComponent<ContinueStatus>();
		// Two tween pairs, each scaling the button from 1 to 1.1 in x and y over 0.2 s, both
		// played on the button itself.
		for (int i = 0; i < 2; i++)
		{
			TweenScale tween = menu.continueButton.AddComponent<TweenScale>();
			tween.from = Vector3.one;
			tween.to = new Vector3(1.1f, 1.1f, 1f);
			tween.duration = 0.2f;
			UIPlayTween play = menu.continueButton.AddComponent<UIPlayTween>();
			play.tweenTarget = menu.continueButton;
		}

		// Starts hidden; both radio buttons receive it as their label.
		GameObject survivalInfo = Inactive(Label("Survival Info", root, "Survival").gameObject);
		// Both toggles share group 1, so turning one on turns the other off; Campaign starts on.
		menu.campaign = Radio("Campaign", root, true, survivalInfo);
		menu.survival = Radio("Survival", root, false, survivalInfo);

		menu.soundButton = Button("Sound", root, "Sound");
		// The quit alert starts hidden; its Yes and No buttons are found again by name when their
		// handlers are wired below.
		menu.quitAlert = Inactive(Obj("Quit Alert", root));
		Button("Yes", menu.quitAlert, "Yes");
		Button("No", menu.quitAlert, "No");

		// The EN On and ES On markers are plain objects; only the two Off buttons take clicks,
		// each calling a SwitchLanguage handler.
		GameObject languages = Obj("Language", root);
		menu.language = languages.AddComponent<SwitchLanguage>();
		menu.language.ActivatedEN = Obj("EN On", languages);
		menu.language.ActivatedES = Obj("ES On", languages);
		menu.language.DeactivatedEN = Button("EN Off", languages, "EN");
		menu.language.DeactivatedES = Button("ES Off", languages, "ES");
		OnClick(menu.language.DeactivatedEN, menu.language, "English");
		OnClick(menu.language.DeactivatedES, menu.language, "Spanish");

		menu.link = Button("Link", root, "Like us").AddComponent<OpenURL>();
		menu.link.URL = "https://www.example.com/";

		// Option is the receiver for every main menu button wired below, so all those handlers run
		// on the Option object.
		menu.option = Obj("Option").AddComponent<Option>();
		menu.option.loadingScreens = menu.loadingScreens;
		menu.option.soundEnabledName = Spr("Sound On");
		menu.option.soundDisabledName = Spr("Sound Off");
		menu.option.buttonSoundMainMenu = menu.soundButton;
		menu.option.QuitAlert = menu.quitAlert;
		OnClick(menu.newGameButton, menu.option, "NewGame");
		OnClick(menu.continueButton, menu.option, "Continue");
		OnClick(menu.soundButton, menu.option, "SoundOnOff");
		// Find matches the child names that Button gave above; renaming either side leaves Find
		// with null and .gameObject throws.
		OnClick(menu.quitAlert.transform.Find("Yes").gameObject, menu.option, "QuitApplication");
		OnClick(menu.quitAlert.transform.Find("No").gameObject, menu.option, "HideAlert");
	}

	// The button's On Click list: the handlers of the receiver that NGUI calls on a click, in order.
	static void OnClick(GameObject button, MonoBehaviour receiver, params string[] actions)
	{
		// Replaces any list the button had, and every entry targets the receiver's own GameObject;
		// handlers spread over several objects need the receivers array set directly, as for the
		// upgrade button. The button must already carry a UIButton.
		button.GetComponent<UIButton>().onClick.receivers = System.Array.ConvertAll(actions, action => Receiver(receiver.gameObject, action));
	}

	// One entry of a click or change list: the object and the handler's name.
	public static ReceiverItem Receiver(GameObject receiver, string action)
	{
		// The receiver is a whole GameObject and the action a method name, matched when the click
		// is sent.
		return new ReceiverItem { receiver = receiver, action = action };
	}

	static RadioButtons Radio(string name, GameObject parent, bool on, GameObject info)
	{
		GameObject go = Button(name, parent, name);
		// White text for the button's label; RadioButtons gets yellow as its font colour.
		go.GetComponentInChildren<UILabel>().color = Color.white;
		// RadioButtons before the toggle, so that its Start runs before the toggle's first change.
		RadioButtons radio = go.AddComponent<RadioButtons>();
		UIToggle toggle = go.AddComponent<UIToggle>();
		toggle.group = 1;
		toggle.value = on;
		// The toggle's change list calls OnValueChange on the button's own object.
		toggle.onChange.receivers = new ReceiverItem[] { Receiver(go, "OnValueChange") };
		radio.label = info;
		// Radio runs after the Continue button exists, since it reads it from menu.
		radio.buttonContinue = menu.continueButton;
		radio.fontColor = Color.yellow;
		return radio;
	}

	// ---- level (3 and on) ----

	public class Level
	{
		public GameMaster gameMaster;
		public ObjectPool pool;
		public Pause pause;
		public Spawn spawn;
		public PowerManager powers;
		public Camera uiCamera;
		public GameObject commander, terrain, cubeBehind, rock;
		public GameObject inGamePanel, pausePanel, victoryPanel, defeatPanel, upgradeMenu, statsPanel;
		public GameObject mineButton, nuclearButton, cooldown, powerZone, upgradeButton, fireButton, beginButton;
		public Animation tree;
		public Dead deadBug;
		public ParticleEmitter steam;
		public UILabel waveLabel, lifeLabel, moneyLabel, mineLabel;
		public GameObject[] towers, bugs;
		public GameObject bullet, mine, nuclear, crater, explosion, errorZone, points;
		public Transform[] paths;
	}

	/// <summary>
	/// Set at the start of BuildLevel, because BuildUpgradePanel reads level.towers through this
	/// static rather than a parameter.
	/// </summary>
	public static Level level;
	/// <summary>
	/// GameMaster's default tower position and the point from which Program's aiming measures bug
	/// distances; the waypoint leaves end one unit before it in z.
	/// </summary>
	public static readonly Vector3 TowerPosition = new Vector3(0, 0, -6);

	public static void BuildLevel()
	{
		Level l = level = new Level();
		// The MainCamera tag makes it Camera.main, which Program uses to turn bug positions into
		// touch points.
		Cam("Main Camera", new Vector3(0, 15, 0), "MainCamera");
		l.uiCamera = Cam("UI Camera", new Vector3(0, -100, 0));
		Obj("Localization").AddComponent<Localization>();

		l.terrain = Obj("Terrain", null, Vector3.zero, "Terrain");
		// Centred half a unit down with height 1, the box's top face lies at y 0 over 40 by 40.
		Box(l.terrain, new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
		l.cubeBehind = Obj("Cube Behind", null, new Vector3(0, 0, -9.5f), "Cube Behind");
		// The box spans y 0 to 1, 12 in x and z from -11.5 to -7.5, behind the tower at z -6.
		Box(l.cubeBehind, new Vector3(0, 0.5f, 0), new Vector3(12, 1, 4));
		l.rock = Obj("Rock", null, new Vector3(-3.5f, 0, -5f));
		// Half a unit tall, resting on the ground's top face.
		Box(l.rock, new Vector3(0, 0.25f, 0), new Vector3(1, 0.5f, 1));

		// Runs before everything that names a prefab: the pool, GameMaster, the powers and the
		// spawn read l.towers, l.bugs and the other prefab fields filled here.
		BuildPrefabs(l);

		l.tree = Anim(Obj("Tree", null, new Vector3(-7, 0, 6)), "sway", 2f, "bend", 2f);
		l.tree.gameObject.AddComponent<TreeAnimation>();
		GameObject body = Obj("Dead Bug", null, new Vector3(5, 0, 2));
		Anim(body, "dead", 1f, "dissapear", 1f);
		l.deadBug = body.AddComponent<Dead>();
		// At 10 frames a second the nine textures below span 0.9 s.
		l.deadBug.framePerSec = 10;
		l.deadBug.loopSprites = new Texture2D[9];
		for (int i = 0; i < 9; i++)
		{
			l.deadBug.loopSprites[i] = Tex("Dead " + i);
		}

		// The interface lies below the UI camera, its buttons with colliders that the camera's rays meet.
		// The in-game panel waits for the level loader.
		GameObject ui = Obj("UI Root", null, new Vector3(0, -110, 0));
		l.inGamePanel = Inactive(Obj("In Game Panel", ui));
		l.waveLabel = Label("Wave", l.inGamePanel, "", "Wave");
		l.lifeLabel = Label("Health", l.inGamePanel, "", "Health");
		l.moneyLabel = Label("Money", l.inGamePanel, "", "Money");
		// The Mine Label tag sits on the button object itself, while its text is the child label
		// kept as mineLabel.
		l.mineButton = Button("Mine Button", l.inGamePanel, "", "Mine Label");
		l.mineButton.transform.localPosition = new Vector3(-2.5f, 0, -4.5f);
		Box(l.mineButton, Vector3.zero, new Vector3(1, 0.2f, 1));
		l.mineLabel = l.mineButton.transform.GetChild(0).GetComponent<UILabel>();
		l.nuclearButton = Button("Nuclear Button", l.inGamePanel, "");
		l.nuclearButton.transform.localPosition = new Vector3(2.5f, 0, -4.5f);
		Box(l.nuclearButton, Vector3.zero, new Vector3(1, 0.2f, 1));
		l.upgradeButton = Button("Upgrades", l.inGamePanel, "");
		l.upgradeButton.transform.localPosition = new Vector3(2.5f, 0, 4.5f);
		Box(l.upgradeButton, Vector3.zero, new Vector3(1, 0.2f, 1));
		// The fire pad; its joystick's touch zone is where the UI camera shows it: about (180, 70) on screen.
		l.fireButton = Obj("Fire", l.inGamePanel, new Vector3(0, 0, -4.5f));
		Box(l.fireButton, Vector3.zero, new Vector3(1, 0.2f, 1));
		// Centred on (180, 70), 27 pixels each way: 153 + 27 = 180 and 43 + 27 = 70.
		l.fireButton.AddComponent<Joystick>().touchZone = new Rect(153, 43, 54, 54);
		Obj("Rule", l.inGamePanel, new Vector3(0, -300, 0), "Rule");
		Obj("Power Bar", null, new Vector3(0, 0, -8), "Power Bar");
		Obj("Loading Cover", ui).AddComponent<HideOnLevelLoaded>();
		ActivateOnLevelLoaded loader = Obj("Level Loader").AddComponent<ActivateOnLevelLoaded>();
		// Only the in-game panel is listed for activation, with FirstLevel as the start level.
		loader.startLevel = FirstLevel;
		loader.toActivate = new GameObject[] { l.inGamePanel };

		// GameMaster comes first so that its Awake loads the save before the others read it.
		GameObject master = Obj("GameMaster");
		l.pool = master.AddComponent<ObjectPool>();
		// Paired by index with amountObjects, so both arrays must keep the same length and order:
		// one of each tower, 8 of each bug, 60 bullets, 10 mines, 1 nuclear, 11 craters and 11
		// explosions.
		l.pool.objectPrefabs = new GameObject[] { l.towers[0], l.towers[1], l.towers[2], l.towers[3], l.bugs[0], l.bugs[1], l.bullet, l.mine, l.nuclear, l.crater, l.explosion };
		l.pool.amountObjects = new int[] { 1, 1, 1, 1, 8, 8, 60, 10, 1, 11, 11 };
		l.gameMaster = master.AddComponent<GameMaster>();
		l.gameMaster.towerPrefabs = l.towers;
		l.gameMaster.defaultPosition = TowerPosition;
		// A 120 s clip, looping and playing on awake; AudioManager is given this same source.
		AudioSource music = Sound(master, "Level Music", 120f);
		music.loop = true;
		music.playOnAwake = true;
		master.AddComponent<AudioManager>().LevelAudio = music;

		// The cooldown is a child of the nuclear button; Cooldown, CheckCooldown and PowerManager
		// all point at it.
		l.cooldown = Obj("Nuclear Cooldown", l.nuclearButton);
		l.cooldown.AddComponent<UISprite>();
		Cooldown cooldown = l.cooldown.AddComponent<Cooldown>();
		cooldown.slowTime = 10;
		cooldown.buttonNuclear = l.nuclearButton;
		Obj("Cooldown Checker", l.inGamePanel).AddComponent<CheckCooldown>().nuclearCooldown = l.cooldown;

		GameObject powers = Obj("Powers", l.inGamePanel);
		l.powerZone = Inactive(Obj("Power Zone", powers));
		l.powers = powers.AddComponent<PowerManager>();
		l.powers.powerPrefabs = new GameObject[] { l.mine, l.nuclear };
		l.powers.powerZone = l.powerZone;
		// errorZone is the prefab from BuildPrefabs, one more reason that call comes first.
		l.powers.errorZone = l.errorZone;
		l.powers.nuclearCooldown = l.cooldown;
		UpdateMine updateMine = powers.AddComponent<UpdateMine>();
		// Two sprites each, the plain one first and the selected one second.
		updateMine.spriteNames = new Sprite[] { Spr("Mine"), Spr("Mine Selected") };
		updateMine.mine = l.mineButton;
		UpdateNuclear updateNuclear = powers.AddComponent<UpdateNuclear>();
		updateNuclear.spriteNames = new Sprite[] { Spr("Nuclear"), Spr("Nuclear Selected") };
		updateNuclear.nuclear = l.nuclearButton;
		// Each power button calls its own flag handler, then ActivateAvailableZones, both on the
		// Powers object and in that order.
		OnClick(l.mineButton, l.powers, "setFlagMina", "ActivateAvailableZones");
		OnClick(l.nuclearButton, l.powers, "setFlagNuclear", "ActivateAvailableZones");

		// Kept in this order: BuildSpawn sets l.gameMaster.spawn, BuildStats fills GameMaster's
		// bestiary, and BuildPanels reads l.spawn and l.statsPanel from the two before it.
		BuildSpawn(l);
		BuildStats(l, ui);
		BuildPanels(l, ui);
	}

	static void BuildSpawn(Level l)
	{
		// Waypoint trees: each spawn point is the root of a tree whose leaves stand before the tower.
		l.paths = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// x is -3, 0 and 3 for the three trees, each root at z 8.
			float x = (i - 1) * 3f;
			GameObject start = Obj("Path" + i, null, new Vector3(x, 0, 8));
			GameObject left = Obj("Left", start, new Vector3(-1.5f, 0, -5));
			GameObject right = Obj("Right", start, new Vector3(1.5f, 0, -5));
			// Each base sits at local z -8 under its branch, with x chosen so both leaves of a
			// tree meet at (x/2, 0, -5). For path 0, the left branch at (-4.5, 0, 3) plus (3, 0,
			// -8) gives (-1.5, 0, -5), and the right at (-1.5, 0, 3) plus (0, 0, -8) gives the
			// same point.
			Obj("Base", left, new Vector3(-x * 0.5f + 1.5f, 0, -8));
			Obj("Base", right, new Vector3(-x * 0.5f - 1.5f, 0, -8));
			l.paths[i] = start.transform;
		}

		// Spawn starts inactive; Pause holds its GameObject.
		GameObject spawnObject = Inactive(Obj("Spawn"));
		l.spawn = spawnObject.AddComponent<Spawn>();
		l.spawn.SPAWN_DELAY = 1f;
		l.spawn.waveTexureEN = Tex("Wave EN");
		l.spawn.waveTexureES = Tex("Wave ES");
		l.spawn.groundPoints = l.paths;
		// Empty arrays rather than null for flying and queen points; both bug prefabs are of the
		// ground type.
		l.spawn.flyingPoints = new Transform[0];
		l.spawn.queenPoints = new Transform[0];
		// Each row is one wave, listing prefabs in order: 2, 3 and 4 bugs.
		GameObject[][] waves =
		{
			new GameObject[] { l.bugs[0], l.bugs[0] },
			new GameObject[] { l.bugs[0], l.bugs[1], l.bugs[0] },
			new GameObject[] { l.bugs[1], l.bugs[0], l.bugs[1], l.bugs[1] },
		};
		l.spawn.wave = new Wave[waves.Length];
		for (int i = 0; i < waves.Length; i++)
		{
			// Each Wave is a child of the inactive Spawn object.
			l.spawn.wave[i] = Obj("Wave" + (i + 1), spawnObject).AddComponent<Wave>();
			l.spawn.wave[i].enemies = waves[i];
		}
		// GameMaster and Pause reach the same Spawn.
		l.gameMaster.spawn = l.spawn;
	}

	// The bestiary: two StatsBugs for each of the 20 bug keys, and a new-bug alert for each key.
	static void BuildStats(Level l, GameObject ui)
	{
		// Starts inactive; the Transition labels in the upgrade menu switch between it and the
		// upgrade panel.
		l.statsPanel = Inactive(Obj("Stats Panel", ui));
		l.gameMaster.statsBugs = new StatsBugs[40];
		l.gameMaster.alertsNewBug = new GameObject[20];
		GameObject alerts = Obj("Alerts", ui);
		for (int i = 0; i < 40; i++)
		{
			// i % 20 makes entries i and i + 20 share a key: entries 0 and 20 are both 01Bug01a.
			string key = BugKeys[i % 20];
			GameObject entry = Obj(key, l.statsPanel);
			StatsBugs stats = entry.AddComponent<StatsBugs>();
			stats.identifier = key;
			stats.spriteEnable = Sprite2D(Obj("Discovered", entry), key);
			stats.spriteDisable = Sprite2D(Obj("Hidden", entry), "Unknown");
			l.gameMaster.statsBugs[i] = stats;
			// Only the first pass over the keys makes alerts, so alertsNewBug[k] belongs to
			// BugKeys[k].
			if (i < 20)
			{
				GameObject alert = Obj("New " + key, alerts);
				// Hidden at zero scale until its tween grows it to full size over 0.5 s.
				alert.transform.localScale = Vector3.zero;
				TweenScale tween = alert.AddComponent<TweenScale>();
				tween.from = Vector3.zero;
				tween.to = Vector3.one;
				tween.duration = 0.5f;
				alert.AddComponent<UIPlayTween>().tweenTarget = alert;
				Sound(alert, "Alert", 1f);
				l.gameMaster.alertsNewBug[i] = alert;
			}
		}
	}

	/// <summary>
	/// Twenty keys, the count BuildStats sizes its arrays by; the first two are also the names of
	/// the two bug prefabs.
	/// </summary>
	public static readonly string[] BugKeys = { "01Bug01a", "02Bug01b", "03Bug02a", "04Bug03a", "BugBossL1", "05Bug04a", "06Bug02b", "07Bug06a", "08Bug07a", "BugBossL2", "09Bug03b", "10Bug04b", "11Bug07b", "12Bug08a", "BugBossL3", "13Bug09a", "14Bug09b", "15Bug08b", "16Bug06b", "BugBossL4 Queen" };

	static void BuildPanels(Level l, GameObject ui)
	{
		// Pause receives most of the panel buttons' handlers.
		l.pause = Obj("Pause").AddComponent<Pause>();
		// The pause panel starts active; the victory and defeat panels start inactive, and
		// Program's loop ends when either becomes active.
		l.pausePanel = Obj("Pause Panel", ui);
		l.victoryPanel = Inactive(Obj("Victory Panel", ui));
		l.defeatPanel = Inactive(Obj("Defeat Panel", ui));
		// The victory panel's stats hold four empty labels for PlayerStats to fill.
		PlayerStats stats = Obj("Stats", l.victoryPanel).AddComponent<PlayerStats>();
		stats.levelTimeLabel = Label("Level Time", stats.gameObject, "");
		stats.globalTimeLabel = Label("Global Time", stats.gameObject, "");
		stats.totalBugLabel = Label("Total Bugs", stats.gameObject, "");
		stats.killedBugLabel = Label("Killed Bugs", stats.gameObject, "");
		// The last level's victory panel has no Next: there is no scene after it.
		if (Application.loadedLevel < FirstLevel + LevelCount - 1)
		{
			OnClick(Button("Next", l.victoryPanel, "Next"), l.pause, "NextLevel");
		}
		// Restart resets the current panel itself; Home leaves it to the panel's Hide.
		OnClick(Button("Restart", l.victoryPanel, "Restart"), l.pause, "RestartLevel");
		// Home runs ShowHomePanel first, then hides the panel it was clicked on.
		OnClick(Button("Home", l.victoryPanel, "Home"), l.pause, "ShowHomePanel", "HideVictoryPanel");
		OnClick(Button("Restart", l.defeatPanel, "Restart"), l.pause, "RestartLevel");
		OnClick(Button("Home", l.defeatPanel, "Home"), l.pause, "ShowHomePanel", "HideDefeatPanel");

		// The animator controller's default state is ComanderAnim; Begin starts the waves and shrinks the panel away.
		l.commander = Inactive(Obj("Commander Panel", ui));
		ComanderCtrl commander = l.commander.AddComponent<ComanderCtrl>();
		l.commander.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { defaultState = "ComanderAnim" };
		commander.labelDescription = Inactive(Label("Description", l.commander, "Go. Hold the line.").gameObject);
		commander.labelDescription.AddComponent<UITextList>();
		// The description types out at 10 characters a second.
		commander.labelDescription.AddComponent<MyTypewriterEffect>().charsPerSecond = 10;
		// One 3 s voice clip per language, each on its own child.
		commander.audioEN = Sound(Obj("Voice EN", l.commander), "Commander EN", 3f);
		commander.audioES = Sound(Obj("Voice ES", l.commander), "Commander ES", 3f);
		// Shrinks the panel to zero over 0.3 s, which Program's Panel reports as hidden.
		Tween<TweenScale>(l.commander, 0.3f).to = Vector3.zero;
		l.beginButton = Button("Begin", l.commander, "Begin");
		// Begin calls BeginSpawn, then ShowPanels, on Pause.
		OnClick(l.beginButton, l.pause, "BeginSpawn", "ShowPanels");
		l.beginButton.AddComponent<UIPlayTween>().tweenTarget = l.commander;

		// The upgrade menu plays its own sound, and its steam, in real time while the game is paused.
		l.upgradeMenu = Inactive(Obj("Upgrade Menu", ui));
		Sound(l.upgradeMenu, "Upgrade Menu", 1f);
		l.upgradeMenu.AddComponent<AudioUpgradePanel>();
		l.steam = Obj("Steam", l.upgradeMenu).AddComponent<ParticleEmitter>();
		l.steam.gameObject.AddComponent<SteamUpgradePanel>();
		// SliderPanel and UpgradePanel are found by name in BuildUpgradePanel, so these names must
		// match there.
		GameObject slider = Obj("SliderPanel", l.upgradeMenu, new Vector3(0, -200, 0));
		Obj("Info", slider).transform.localScale = new Vector3(1, 40, 1);
		Obj("UpgradePanel", l.upgradeMenu);
		GUIManager gui = Obj("GUI Manager").AddComponent<GUIManager>();
		gui.upgradeMenu = l.upgradeMenu;
		// Set directly rather than with OnClick because the two handlers live on different
		// objects: Pause first, then the GUI Manager.
		l.upgradeButton.GetComponent<UIButton>().onClick.receivers = new ReceiverItem[]
		{
			Receiver(l.pause.gameObject, "ShowUpgradePanel"), Receiver(gui.gameObject, "upgradeActiveOnClick"),
		};
		Button("Close", l.upgradeMenu, "Close").GetComponent<UIButton>().onClick.receivers = new ReceiverItem[]
		{
			Receiver(l.pause.gameObject, "HideUpgradePanel"), Receiver(gui.gameObject, "upgradeDisableOnClick"),
		};

		l.pause.pausePanel = l.pausePanel;
		l.pause.defeatPanel = l.defeatPanel;
		l.pause.victoryPanel = l.victoryPanel;
		l.pause.inGamePanel = l.inGamePanel;
		l.pause.upgradePanel = l.upgradeMenu;
		l.pause.comanderPanel = l.commander;
		l.pause.spawn = l.spawn.gameObject;
		// The pause panel's own sound button, with the same pair of sprite names as the menu's.
		l.pause.buttonSoundPause = Button("Sound", l.pausePanel, "Sound");
		l.pause.soundEnabledName = Spr("Sound On");
		l.pause.soundDisabledName = Spr("Sound Off");
		OnClick(l.pause.buttonSoundPause, l.pause, "SoundOnOff");
		// Resume calls ShowPanels, the same handler Begin uses.
		OnClick(Button("Resume", l.pausePanel, "Resume"), l.pause, "ShowPanels");
		OnClick(Button("Restart", l.pausePanel, "Restart"), l.pause, "RestartLevel");
		OnClick(Button("Home", l.pausePanel, "Home"), l.pause, "ShowHomePanel");
		// Last, because it finds children of the upgrade menu built above and reads l.statsPanel
		// and level.towers.
		BuildUpgradePanel(l);
	}

	// ---- prefabs (assets: never in the scene themselves) ----

	static void BuildPrefabs(Level l)
	{
		l.points = Prefab(Obj("Bug Points"));
		l.points.AddComponent<BugPoints>().offset = 1f;

		// Flame and blood prefabs shared by both bugs.
		GameObject flame = Prefab(Obj("Combustion"));
		Obj("Burn Light", flame).AddComponent<Light>();
		Obj("Flames", flame).AddComponent<ParticleEmitter>();
		GameObject blood = Prefab(Obj("Hemorrhage"));
		blood.AddComponent<ParticleEmitter>();

		// Health 40 and 60, points 10 and 15.
		l.bugs = new GameObject[] { Bug("01Bug01a", 40f, 10, flame, blood, l.points), Bug("02Bug01b", 60f, 15, flame, blood, l.points) };

		l.bullet = Prefab(Obj("Bullet"));
		SimpleBullet bullet = l.bullet.AddComponent<SimpleBullet>();
		bullet.speed = 20f;
		bullet.lifeTime = 1f;
		// A trigger sphere of radius 0.15.
		l.bullet.AddComponent<SphereCollider>().isTrigger = true;
		l.bullet.GetComponent<SphereCollider>().radius = 0.15f;

		l.crater = Prefab(Obj("Crater"));
		// Craters have a 5 s timeout and explosions 2 s.
		l.crater.AddComponent<TimedObjectDestructor>().timeOut = 5f;

		l.explosion = Prefab(Obj("Explosion"));
		Explosion explosion = l.explosion.AddComponent<Explosion>();
		// 50 damage within a radius of 3.
		explosion.damage = 50;
		explosion.radius = 3f;
		l.explosion.AddComponent<SphereCollider>().isTrigger = true;
		l.explosion.AddComponent<TimedObjectDestructor>().timeOut = 2f;

		l.mine = Prefab(Obj("Mine", null, Vector3.zero, "Mine"));
		MinePower mine = l.mine.AddComponent<MinePower>();
		mine.craterPrefab = l.crater;
		mine.explosionPrefab = l.explosion;
		mine.mineDamage = 50;
		mine.aoe = Inactive(Obj("Aoe", l.mine));
		// A trigger box with a 1.5 by 1.5 footprint, from y 0 to 1.
		Box(l.mine, new Vector3(0, 0.5f, 0), new Vector3(1.5f, 1f, 1.5f), true);

		l.nuclear = Prefab(Obj("Nuclear"));
		Nuclear nuclear = l.nuclear.AddComponent<Nuclear>();
		nuclear.Speed = 30f;
		nuclear.craterPrefab = l.crater;
		nuclear.explosionPrefab = l.explosion;

		l.errorZone = Prefab(Obj("Error Zone"));
		l.errorZone.AddComponent<ErrorZone>().waitTime = 1f;

		// Ordered by price, 0, 800, 1500 and 2500, with 3, 3, 4 and 4 upgrade slots; the order
		// must match TowerNames and the first four pool entries. Plasma reuses LaserAttack with
		// its own animation.
		l.towers = new GameObject[]
		{
			Tower<MachineGunAttack, MachineGunAnimation, UpgradeMachineGun>("Machine Gun", 0, 3, 12f, 10f, l.bullet),
			Tower<RocketLauncherAttack, RocketLauncherAnimation, UpgradeRocketLauncher>("Rocket Launcher", 800, 3, 2f, 30f, l.bullet),
			Tower<LaserAttack, LaserAnimation, UpgradeLaser>("Laser", 1500, 4, 8f, 15f, l.bullet),
			Tower<LaserAttack, PlasmaAnimation, UpgradePlasma>("Plasma", 2500, 4, 4f, 25f, l.bullet),
		};
	}

	static GameObject Bug(string key, float health, int points, GameObject flame, GameObject blood, GameObject pointsPrefab)
	{
		// Tagged Enemy, the tag Program's aiming searches for.
		GameObject bug = Prefab(Obj(key, null, Vector3.zero, "Enemy"));
		GameObject model = Obj("Model", bug);
		// The walk and dead clips and BugAnimation sit on the Model child; Health reaches them
		// through ba.
		Anim(model, "walk", 1f, "dead", 1.5f);
		BugAnimation animation = model.AddComponent<BugAnimation>();
		animation.walkSpeed = 1f;
		BugFollowing following = bug.AddComponent<BugFollowing>();
		following.type = NPCType.Ground;
		following.speed = 2f;
		following.cost = 1;
		Health h = bug.AddComponent<Health>();
		h.maxHealth = health;
		h.points = points;
		h.ba = animation;
		h.combustionPrefab = flame;
		h.hemorrhagePrefab = blood;
		h.damageOnSpecial = 5;
		h.damageFrequency = 1f;
		h.count = 3;
		h.pointsPrefab = pointsPrefab;
		HealthGUI gui = bug.AddComponent<HealthGUI>();
		// hpMax matches maxHealth.
		gui.hpMax = health;
		gui.hpBarGreen = Tex("Health Bar");
		// The box spans y 0 to 1.5, so the bug stands on the ground's top face.
		Box(bug, new Vector3(0, 0.75f, 0), new Vector3(1f, 1.5f, 1f));
		// The Enemies layer, which the laser's ray looks for.
		bug.layer = 8;
		Sound(bug, "Splat", 0.5f);
		return bug;
	}

	// A tower: root with motor, controller, attack, animation, upgrade and state; a gun that yaws,
	// holding the cannon (the double cannon copies it), whose fourth child fires.
	static GameObject Tower<TAttack, TAnimation, TUpgrade>(string name, int price, int slots, float frequency, float damage, GameObject bulletPrefab)
		where TAttack : Attack where TAnimation : TowerAnimationBase where TUpgrade : Upgrade
	{
		GameObject tower = Prefab(Obj(name, null, Vector3.zero, "Player"));
		GameObject gun = Obj("Gun", tower, new Vector3(0, 1, 0));
		bool rocket = typeof(TAttack) == typeof(RocketLauncherAttack);
		// The same offset as the exhibition model's cannon in UpgradeScene.
		GameObject cannon = Obj("Cannon", gun, new Vector3(-0.05768669f, -0.2851906f, 0.115f));
		Animation anim = Anim(cannon, "shoot", 0.2f, "upg1", 1f, "upg2", 1f, "upg3", 1f);
		// Children are made in a fixed order, Flash, Shoot, Barrel and then the fire points, which
		// puts the first fire point at child index 3.
		GameObject flash = Obj("Flash", cannon);
		flash.AddComponent<MuzzleFlashAnimate>();
		// Only the plasma tower's Shoot gets the shootPlasma tag.
		GameObject shoot = Obj("Shoot", cannon, Vector3.zero, typeof(TAnimation) == typeof(PlasmaAnimation) ? "shootPlasma" : null);
		Anim(shoot, "shoot", 0.2f);
		Obj("Barrel", cannon);
		List<AutoFire> fires = new List<AutoFire>();
		// The rocket launcher gets two points, at x -0.2 and 0.2 (i * 0.4 - 0.2); the others get
		// one at the cannon's origin.
		for (int i = 0; i < (rocket ? 2 : 1); i++)
		{
			// The spawn point looks along the gun's aim: the gun lies at 270 degrees about x.
			GameObject point = Obj(rocket ? "Rocket" + i : "Spawn Point", cannon, new Vector3(rocket ? i * 0.4f - 0.2f : 0f, 0, 0));
			point.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
			AutoFire fire = point.AddComponent<AutoFire>();
			fire.bulletPrefab = bulletPrefab;
			fire.damage = damage;
			fires.Add(fire);
		}

		FreeMovementMotor motor = tower.AddComponent<FreeMovementMotor>();
		motor.fireGun = gun.transform;
		TAttack attack = tower.AddComponent<TAttack>();
		attack.motor = motor;
		// The attack holds the same list whose entries get the motor just below.
		attack.weaponsBehaviour = fires;
		attack.Frequency = frequency;
		foreach (AutoFire fire in fires)
		{
			fire.motor = motor;
		}
		// Only the machine gun's attack gets the muzzle flash.
		if (attack is MachineGunAttack)
		{
			(attack as MachineGunAttack).muzzleFlash = new List<GameObject> { flash };
		}
		// A tap on the fire joystick starts this tower's fire; the touch aiming stops it once no finger is down.
		TriggerOnMouseOrJoystick trigger = tower.AddComponent<TriggerOnMouseOrJoystick>();
		trigger.mouseDownSignals = new SignalSender { receivers = new[] { Receiver(tower, "OnStartFire") } };
		// An empty mouse-up list.
		trigger.mouseUpSignals = new SignalSender();
		tower.AddComponent<PlayerMoveController>().attack = attack;
		// Only the Laser tower gets PerFrameRaycast, cast from its single fire point; Plasma
		// shares LaserAttack but not this.
		if (typeof(TAnimation) == typeof(LaserAnimation))
		{
			tower.AddComponent<PerFrameRaycast>().muzzle = fires[0].transform;
		}

		TAnimation animation = tower.AddComponent<TAnimation>();
		animation.AIAttack = attack;
		animation.anim = anim;
		// The as casts yield null for animations of other types, which skip these fields.
		SingleTowerBase single = animation as SingleTowerBase;
		if (single != null)
		{
			single.target = cannon;
			single.father = gun.transform;
		}
		PlasmaAnimation plasma = animation as PlasmaAnimation;
		if (plasma != null)
		{
			plasma.shootCanon1 = shoot.GetComponent<Animation>();
		}

		TUpgrade upgrade = tower.AddComponent<TUpgrade>();
		upgrade.attack = attack;
		upgrade.frequencyMultiplier = 2f;
		upgrade.damage = 0.5f;
		// Every slot starts NotAvailable; prices rise by 200 per slot, so a 3-slot tower costs
		// 200, 400 and 600, and a 4-slot one adds 800.
		upgrade.upgradesStatus = new States[slots];
		upgrade.prices = new int[slots];
		for (int i = 0; i < slots; i++)
		{
			upgrade.upgradesStatus[i] = States.NotAvailable;
			upgrade.prices[i] = 200 * (i + 1);
		}
		TowerState state = tower.AddComponent<TowerState>();
		state.price = price;
		// The shot clip is named after the tower.
		Sound(tower, name + " Shot", 0.1f);
		return tower;
	}
}
