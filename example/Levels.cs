/*
 * Creates, for each level name, the objects that level's scene would hold. Build picks a builder
 * by name, and each builder makes GameObjects through the small helpers at the end and wires them
 * up by setting the public fields their scripts read. Build is reached through Application.build
 * when a level loads, after the old objects are removed unless the load is additive. Art must run
 * on a script before its texture or sprite fields are read. Hidden objects and their children get
 * no frame messages and cannot be found by name until something activates them. Objects passed to
 * Engine.Prefab leave the level and only appear through Instantiate copies.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level in code, as its scene would: the objects, their scripts and the fields those read.
/// The camera looks along +z; a world unit is 100 pixels and the screen is 800 x 480.
/// </summary>
public static class Levels {

	/// <summary>
	/// The order sets each level's index: Application.levels is filled from this array, so
	/// LoadLevel(1) loads "SaveMyHome" and loadedLevel is 2 while "TimedRound" is built.
	/// </summary>
	public static readonly string[] names = { "Menu", "SaveMyHome", "TimedRound", "Loading", "StreamLoading" };

	public static void Build(string name) {
		// An unknown name prints this line and builds nothing, as the switch has no default.
		Console.WriteLine("level " + name);
		switch (name) {
		case "Menu": Menu(); break;
		case "SaveMyHome": Game(); break;
		case "TimedRound": TimedRound(); break;
		case "Loading": Loading(); break;
		case "StreamLoading": StreamLoading(); break;
		}
	}

	static void Menu() {
		Cam("Main Camera", null, -10);
		GameObject go = new GameObject("Menu");
		// Art runs first so that texPlayBtn and the other texture fields read below already hold
		// named placeholders.
		IndexScript menu = Art(go.AddComponent<IndexScript>());
		Checkboxes boxes = Art(go.AddComponent<Checkboxes>());
		go.AddComponent<DeveloperCourtesy>();
		go.AddComponent<AdMobBanner>();
		// Both scripts share one object holding an AudioSource.
		menu.goAudio = boxes.goAudio = Sound("MenuMusic");
		// With the camera at z = -10 and 100 pixels to a unit, Play at (0, 1) is centred on screen
		// pixel (400, 340). The row below sits at pixel y 140, its buttons 2.5 units (250 pixels)
		// apart, which is more than their 160-pixel boxes.
		menu.goPlayBtn = Quad("Play", "PlayBtn", 0, 1, null, menu.texPlayBtn);
		menu.goSettingBtn = Quad("Settings", "SettingBtn", -2.5f, -1, null, menu.texSettingBtn);
		menu.goDeveloperBtn = Quad("Developer", "DeveloperBtn", 0, -1, null, menu.texDeveloperBtn);
		menu.goExitBtn = Quad("Exit", "ExitBtn", 2.5f, -1, null, menu.texExitBtn);
		menu.goDeveloperIcon = Quad("DeveloperIcon", "Untagged", 0, -2, null, menu.texDeveloperIcon);
		// The panels wait off screen, where the slides bring them in from.
		Transform settings = (menu.goSettingScreen = Obj("SettingsPanel", null, 0, 10)).transform;
		// The checkboxes are children of the panel, so they sit 10 units up with it, far above the
		// screen's top edge at 2.4 units, and they move whenever the panel moves.
		boxes.goMusic = Quad("Music", "ChkMusic", -2.5f, 0, settings, null);
		boxes.goSound = Quad("Sound", "ChkSound", 0, 0, settings, null);
		boxes.goBackView = Quad("BackView", "ChkBackView", 2.5f, 0, settings, null);
		menu.goCloseSettingScreen = Quad("CloseSettings", "CloseSettingScreen", 3, 2, settings, menu.texClose);
		// x = -15 puts this panel well left of the visible span, which runs from -4 to 4 units.
		Transform developer = (menu.goDeveloperScreen = Obj("DeveloperPanel", null, -15)).transform;
		// No script field points at these three quads; they are known only by name and tag, and
		// they show no texture.
		Quad("FirstStudio", "jaldalia", -2.5f, 0, developer, null);
		Quad("SecondStudio", "lanvivo", 2.5f, 0, developer, null);
		Quad("Ok", "ok", 0, 0, developer, null);
		menu.goCloseDeveloperScreen = Quad("CloseDeveloper", "CloseDeveloperScreen", 3, 2, developer, menu.texClose);
		// An 800 x 480 inset covers the whole screen; it starts hidden.
		menu.goLoading = Hide(Gui("LoadingOverlay", 0, 0, 800, 480, Tex("loading")));
	}

	static void Game() {
		// The player sits at the origin. The camera, gun and rear camera below are its children,
		// so they move with it.
		GameObject player = Obj("Player", null, 0, 0, 0, "MyPlayer");
		// This 1 x 2 x 1 box is what blocks the player's moves against other colliders.
		player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		player.AddComponent<FPSController>();
		Transform controls = Obj("Controls", player.transform).transform;
		Obj("MoveControl", controls);
		Obj("LookControl", controls);
		// An offset of 0 puts the main camera at the player's own position, looking along +z.
		Cam("Main Camera", player.transform, 0);
		GameObject music = Sound("GameMusic");

		GameController gc = new GameObject("GameController").AddComponent<GameController>();
		gc.goMyPlayer = player.transform;
		// Three spawn points lie straight ahead of the camera, at z = 10, 12 and 14.
		gc.spawnPoints = new[] { 10, 12, 14 }.Select(z => Obj("SpawnPoint", null, 0, 0, z).transform).ToArray();
		// Enemy returns a prefab outside the level. The controller and damage value added to it
		// here are carried into every Instantiate copy, since each component is copied memberwise.
		GameObject spider = Enemy("Spider");
		spider.AddComponent<SpiderController>().damageValue = 40;
		GameObject zombie = Enemy("Zombie");
		zombie.AddComponent<ZombieController>().damageValue = 60;
		gc.goEnemies = new[] { spider, zombie };
		// Each Ui call makes a separate top-level object holding just that control.
		gc.sliderHealth = Ui<Slider>("HealthSlider");
		gc.txtSpiders = Ui<Text>("SpiderCount");
		gc.txtZombies = Ui<Text>("ZombieCount");
		gc.goMusic = music;
		gc.mySkin = new GUISkin();

		// A 200 x 100 inset at (300, 190) is centred on the screen, at (400, 240).
		StartGame start = Art(Gui("StartButton", 300, 190, 200, 100, Tex("start")).AddComponent<StartGame>());
		start.gameController = gc;
		gc.goStartButton = start.gameObject;
		// The joysticks sit in the bottom corners, since pixel y counts up from the bottom. The
		// 30-pixel crosshair at (385, 225) is centred on (400, 240). All three start hidden.
		gc.goLJoystick = Hide(Gui("LeftJoystick", 20, 20, 120, 120, Tex("joystick")));
		gc.goRJoystick = Hide(Gui("RightJoystick", 520, 20, 120, 120, Tex("joystick")));
		gc.goCrosshair = Hide(Gui("Crosshair", 385, 225, 30, 30, Tex("crosshair")));

		// The gun is offset (0.3, -0.3, 0.5) from the player. The muzzle, 0.5 further along z
		// inside the model, is at (0.3, -0.3, 1) while the player stands at the origin.
		GameObject gun = Obj("Gun", player.transform, 0.3f, -0.3f, 0.5f);
		Transform model = Obj("GunModel", gun.transform).transform;
		GameObject muzzle = Obj("Muzzle", model, 0, 0, 0.5f);
		Animator arms = Obj("GunArms", model).AddComponent<Animator>();
		gun.AddComponent<AudioSource>();
		MyGun myGun = Art(gun.AddComponent<MyGun>());
		// Smoke and Blood leave the level as prefabs. Prefab also takes out BloodHelper, because
		// it is a child of Blood.
		myGun.goParticleSmoke = Engine.Prefab(Obj("Smoke"));
		GameObject blood = Obj("Blood");
		Obj("BloodHelper", blood.transform).AddComponent<NcDontActive>();
		myGun.goParticleBlood = Engine.Prefab(blood);
		myGun.goParticlePos = muzzle;
		myGun.txtScore = Ui<Text>("ScoreText");
		myGun.scoreValue = 10;
		// The gun is hidden only after its scripts and fields are set, so none of them gets Awake
		// until something activates it.
		gc.goGun = Hide(gun);
		// The shoot button fills pixels 660 to 780 across and 20 to 140 up, the bottom right
		// corner.
		ShootGuiButton shoot = Gui("ShootButton", 660, 20, 120, 120, Tex("shoot")).AddComponent<ShootGuiButton>();
		shoot.myGun = gun;
		shoot.anim = arms;
		gc.goShoot = Hide(shoot.gameObject);

		// Tagging this camera "Untagged" keeps Camera.main, the first camera tagged MainCamera,
		// pointing at the player's camera.
		Camera rear = Cam("RearCamera", player.transform, 0, "Untagged");
		// The rear view draws in the top right, from (560, 310) to (780, 460).
		rear.pixelRect = new Rect(560, 310, 220, 150);
		gc.goBackViewCmr = Hide(rear.gameObject);
		// Art must run before the next lines copy texBackView into the button's texture.
		BackViewGuiBtn backView = Art(Gui("BackViewGuiBtn", 20, 380, 80, 80, null).AddComponent<BackViewGuiBtn>());
		backView.goBackViewCmr = rear.gameObject;
		backView.guiTexture.texture = backView.texBackView;
		gc.goBackViewBtn = Hide(backView.gameObject);

		// The toggles below are children of this object, so hiding it at the end hides them too.
		GameObject overlay = Obj("PausePlay");
		overlay.AddComponent<AudioSource>();
		PausePlay pause = Art(overlay.AddComponent<PausePlay>());
		pause.goAudio = music;
		MusicSFX toggles = overlay.AddComponent<MusicSFX>();
		toggles.tglMusic = Ui<Toggle>("MusicToggle", overlay.transform);
		toggles.tglSFX = Ui<Toggle>("SFXToggle", overlay.transform);
		toggles.tglBackView = Ui<Toggle>("BackViewToggle", overlay.transform);
		Hide(overlay);
		// The button's click calls PausePlayClick on the pause script directly; Player's press
		// command invokes it.
		Button pauseButton = Button("Btn_PausePlay", null, pause.PausePlayClick);
		pauseButton.gameObject.AddComponent<Image>().sprite = pause.spritePause;
		gc.goPausePlay = Hide(pauseButton.gameObject);

		// The canvas is left enabled, and its three buttons call the restart script's methods.
		Canvas canvas = Ui<Canvas>("RestartCanvas");
		RestartScript restart = canvas.gameObject.AddComponent<RestartScript>();
		restart.txtScore = Ui<Text>("RestartScore", canvas.transform);
		restart.txtHighScore = Ui<Text>("HighScore", canvas.transform);
		Button("Restart", canvas.transform, restart.RestartButton);
		Button("Play", canvas.transform, restart.PlayButton);
		Button("Quit", canvas.transform, restart.Quit);
		gc.canvasRestart = canvas;
	}

	static void TimedRound() {
		Cam("Main Camera", null, 0);
		GameObject music = Sound("Music");
		HT_GameController gc = new GameObject("HT_GameController").AddComponent<HT_GameController>();
		// The round starts with 30 on its timer.
		gc.timeLeft = 30;
		gc.timerText = Label("TimerText");
		GUIText gameOver = Label("GameOverText");
		gameOver.text = "GAME OVER";
		gc.gameOverText = Hide(gameOver.gameObject);
		// The restart button takes the same 200 x 100 rect as the start button but starts hidden.
		gc.restartButton = Hide(Art(Gui("RestartButton", 300, 190, 200, 100, Tex("restart")).AddComponent<PlayAgain>()).gameObject);
		HT_StartGame start = Art(Gui("StartButton", 300, 190, 200, 100, Tex("start")).AddComponent<HT_StartGame>());
		start.gameController = gc;
		gc.startButton = start.gameObject;
		// One object serves as both goMyPlayer and goFPC.
		gc.goMyPlayer = gc.goFPC = Obj("Player", null, 0, 0, 0, "MyPlayer");
		HT_Score score = gc.goMyPlayer.AddComponent<HT_Score>();
		score.scoreText = Label("ScoreText");
		score.scoreValue = 10;
		Hide(gc.goMyPlayer);
		// Two spider groups wait 10 units ahead, at x = -2 and 2, both hidden at build.
		gc.goSpidersSlow = Hide(Obj("SpidersSlow", null, -2, 0, 10));
		gc.goSpidersFast = Hide(Obj("SpidersFast", null, 2, 0, 10));
		gc.goCrosshair = Hide(Gui("Crosshair", 385, 225, 30, 30, Tex("crosshair")));
		// The pause button fills the top right corner, pixels 700 to 780 across and 380 to 460 up.
		// Its goPlayPause points back at its own object.
		PauseScript pause = Art(Gui("PauseButton", 700, 380, 80, 80, null).AddComponent<PauseScript>());
		pause.goPlayPause = pause.gameObject;
		pause.goMusic = music;
		pause.guiTexture.texture = pause.texPauseBtn;
		Setting setting = Art(new GameObject("Setting").AddComponent<Setting>());
		// The checkboxes get no texture here.
		setting.goMusic = Gui("MusicCheckbox", 20, 380, 60, 60, null);
		setting.goSound = Gui("SoundCheckbox", 100, 380, 60, 60, null);
		setting.goAudio = music;
	}

	static void Loading() {
		GameObject loader = Obj("Loader");
		// The message is a child of the loader and shows "Loading..." from the start.
		Text message = Ui<Text>("LoadingMessage", loader.transform);
		message.text = "Loading...";
		loader.AddComponent<LoadingScene>().txtMessage = message;
	}

	static void StreamLoading() {
		// This level holds only the loader object and its script.
		Obj("Loader").AddComponent<LoadingScript>();
	}

	/// <summary>
	/// x, y and z are an offset from the parent's world position, or from the origin without a
	/// parent. For example, a parent at (0, 10, 0) with x = -2.5 and z = -1 gives world (-2.5, 10,
	/// -1), stored as the local offset (-2.5, 0, -1).
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.position = (parent == null ? Vector3.zero : parent.position) + new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Hide deactivates the object and returns it, so calls can be chained.
	/// </summary>
	static GameObject Hide(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static Texture2D Tex(string name) {
		return new Texture2D { name = name };
	}

	/// <summary>
	/// Fills a script's empty texture, sprite and clip fields with blank placeholders named after the fields.
	/// </summary>
	static T Art<T>(T script) {
		// Only public fields of exactly Texture2D, Sprite or AudioClip are filled, so a field
		// typed Texture stays null and a field already set is kept. The placeholder takes the
		// field's name, for example a texture named texPlayBtn, which is what Player's show
		// command prints.
		foreach (FieldInfo f in typeof(T).GetFields())
			if (new[] { typeof(Texture2D), typeof(Sprite), typeof(AudioClip) }.Contains(f.FieldType) && f.GetValue(script) == null) {
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(script, art);
			}
		return script;
	}

	/// <summary>
	/// With the default tag the camera becomes a candidate for Camera.main; any other tag keeps it
	/// out.
	/// </summary>
	static Camera Cam(string name, Transform parent, float z, string tag = "MainCamera") {
		return Obj(name, parent, 0, 0, z, tag).AddComponent<Camera>();
	}

	static GameObject Sound(string name) {
		GameObject go = Obj(name);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// A menu button or checkbox: a box for the mouse's ray, showing a texture; a panel's sit in front.
	/// </summary>
	static GameObject Quad(string name, string tag, float x, float y, Transform parent, Texture texture) {
		// The z offset is 0 at top level and -1 under a panel. The 1.6 x 0.8 box covers 160 x 80
		// pixels on screen.
		GameObject go = Obj(name, parent, x, y, parent == null ? 0 : -1, tag);
		go.AddComponent<Collider>().size = new Vector3(1.6f, 0.8f, 0.1f);
		// A null texture leaves the quad blank, which is how the checkboxes are built.
		go.AddComponent<Renderer>().material.mainTexture = texture;
		return go;
	}

	static GameObject Gui(string name, float x, float y, float width, float height, Texture texture) {
		GUITexture gui = Obj(name).AddComponent<GUITexture>();
		// The inset is in screen pixels from the bottom left corner, and it is also the rectangle
		// a mouse press is tested against.
		gui.pixelInset = new Rect(x, y, width, height);
		gui.texture = texture;
		return gui.gameObject;
	}

	static GUIText Label(string name) {
		return Obj(name).AddComponent<GUIText>();
	}

	/// <summary>
	/// T needs a parameterless constructor because AddComponent creates the component itself.
	/// </summary>
	static T Ui<T>(string name, Transform parent = null) where T : Component, new() {
		return Obj(name, parent).AddComponent<T>();
	}

	static Button Button(string name, Transform parent, Action onClick) {
		Button button = Ui<Button>(name, parent);
		// Assigning replaces any earlier handler rather than adding to it.
		button.onClick = onClick;
		return button;
	}

	static GameObject Enemy(string tag) {
		// The name doubles as the tag. Prefab takes the enemy out of the level, so its scripts run
		// only in Instantiate copies.
		GameObject go = Obj(tag, null, 0, 0, 0, tag);
		go.AddComponent<CharacterController>();
		go.AddComponent<Animator>();
		go.AddComponent<AIFollow>();
		return Engine.Prefab(go);
	}
}
