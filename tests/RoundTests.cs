/*
 * Plays the SaveMyHome round, from the menu or started directly, through spawning, attacks,
 * shooting, game over and restart, pausing and the rear view, plus two effect helpers. Enemies
 * come from the waves or from Enemy, and results are read from UI text, sliders, PlayerPrefs,
 * static GameController fields and the log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : Play {

	/// <summary>
	/// An enemy made from the round's prefabs (0 spider, 1 zombie) and sent at the player, as GameController.Spawn does.
	/// </summary>
	static GameObject Enemy(int kind, float x, float z) {
		GameController gc = Get<GameController>("GameController");
		GameObject enemy = (GameObject)GameObject.Instantiate(gc.goEnemies[kind], new Vector3(x, 0, z), Quaternion.identity);
		enemy.GetComponent<AIFollow>().target = gc.goMyPlayer;
		return enemy;
	}

	[Fact]
	public void StartingShowsTheControlsAndHidesTheBanner() {
		Start("Menu");
		// From the menu, tapping StartButton removes the banner and the start button and brings up
		// every control, the back-view button included; a round started directly and clicked shows
		// the gun but no back-view button.
		Run("click Play", "tap StartButton");
		Printed(true, "ad: banner removed");
		Assert.False(Find("StartButton"));
		foreach (string name in new[] { "LeftJoystick", "RightJoystick", "Crosshair", "Gun", "ShootButton", "Btn_PausePlay", "BackViewGuiBtn" })
			Assert.True(Find(name));
		Start("SaveMyHome");
		Run("click StartButton");
		Assert.True(Find("Gun"));
		Assert.False(Find("BackViewGuiBtn"));
	}

	[Fact]
	public void WavesSpawnEnemiesThatWalkAtThePlayer() {
		Start("SaveMyHome");
		// Three seconds in, exactly one enemy exists, and each count label matches the number of
		// objects tagged with its kind.
		Run("tap StartButton", "wait 3");
		GameObject[] spiders = GameObject.FindGameObjectsWithTag("Spider"), zombies = GameObject.FindGameObjectsWithTag("Zombie");
		Assert.Equal(1, spiders.Length + zombies.Length);
		Assert.Equal(spiders.Length.ToString(), Get<Text>("SpiderCount").text);
		Assert.Equal(zombies.Length.ToString(), Get<Text>("ZombieCount").text);
		Transform enemy = (spiders.Length > 0 ? spiders[0] : zombies[0]).transform;
		float z = enemy.position.z;
		Run("wait 0.5");
		Assert.True(enemy.position.z < z);
	}

	[Fact]
	public void NoSpawnWhileAKindNumbersThree() {
		Start("SaveMyHome");
		// Places spiders at z 100, 102 and 104 for i = 0, 1, 2 before the round starts; eight
		// seconds later the labels still read 3 and 0, so no wave added an enemy of either kind.
		for (int i = 0; i < 3; i++)
			Enemy(0, 0, 100 + 2 * i);
		Run("tap StartButton", "wait 8");
		Assert.Equal("3", Get<Text>("SpiderCount").text);
		Assert.Equal("0", Get<Text>("ZombieCount").text);
	}

	[Fact]
	public void EnemiesAttackOnceWhenTheyReachThePlayer() {
		Start("SaveMyHome");
		GameObject spider = Enemy(0, 0, 3);
		Run("wait 2");
		// The spider placed at z 3 attacks within two seconds: myStage is 2 and health reads 60.
		// Another second leaves 60, so the attack lands once; the zombie, whose parameter is
		// zStage, then brings health to 0.
		Assert.Equal(2, spider.GetComponent<Animator>().parameters["myStage"]);
		Assert.Equal(60, Get<Slider>("HealthSlider").value);
		Run("wait 1");
		Assert.Equal(60, Get<Slider>("HealthSlider").value);
		GameObject zombie = Enemy(1, 3, 0);
		Run("wait 2");
		Assert.Equal(2, zombie.GetComponent<Animator>().parameters["zStage"]);
		Assert.Equal(0, Get<Slider>("HealthSlider").value);
	}

	[Fact]
	public void ShootingAnEnemyScoresAndRemovesIt() {
		Start("SaveMyHome");
		PlayerPrefs.SetInt("Sound", 1);
		Run("tap StartButton");
		GameObject spider = Enemy(0, 0, 5);
		// With Sound at 1 the first hit prints the gun and spider sounds, parents a Blood clone
		// under the spider as its first child and scores 10, shown under SCORE and stored as
		// CURRENTSCORE.
		Run("tap ShootButton");
		Printed(true, "sound adoGun");
		Printed(true, "sound adoSpider");
		Assert.Equal("Blood(Clone)", spider.transform.GetChild(0).name);
		Assert.Equal("SCORE:\n10", Get<Text>("ScoreText").text);
		Assert.Equal(10, PlayerPrefs.GetInt("CURRENTSCORE"));
		Run("tap ShootButton");
		Assert.Equal(10, PlayerPrefs.GetInt("CURRENTSCORE"));
		Run("wait 0.5");
		Assert.False(spider);
		PlayerPrefs.SetInt("Sound", 0);
		// Clearing the log after Sound goes to 0 makes the closing check for no sound line cover
		// only the later shots.
		printed.GetStringBuilder().Clear();
		Run("tap ShootButton");
		Assert.Equal(10, PlayerPrefs.GetInt("CURRENTSCORE"));
		Enemy(1, 0, 5);
		// A click on the crosshair fires too, and the zombie raises the score to 20.
		Run("click Crosshair");
		Assert.Equal(20, PlayerPrefs.GetInt("CURRENTSCORE"));
		Printed(false, "sound");
	}

	[Fact]
	public void GameOverShowsTheRestartScreenAndStopsTheRound() {
		Start("SaveMyHome");
		Run("tap StartButton");
		// Health set to -20 shows as 0 on the slider. Split giving two pieces means the banner
		// line was printed exactly once since Start; game over also shows an interstitial, removes
		// the pause and move controls and clears all enemies.
		GameController.myPlayerHealth = -20;
		Run("wait 6");
		Assert.Equal(0, Get<Slider>("HealthSlider").value);
		Assert.True(GameController.isGameOver);
		Assert.True(Get<Canvas>("RestartCanvas").enabled);
		Assert.False(Find("Btn_PausePlay"));
		Assert.False(Find("MoveControl"));
		Assert.False(Find("LookControl"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Spider"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Zombie"));
		Assert.Equal(2, printed.ToString().Split("ad: banner shown").Length);
		Printed(true, "ad: interstitial shown");
	}

	[Fact]
	public void RestartScreenKeepsTheHighScoreAndItsButtonsWork() {
		Start("SaveMyHome");
		// A high score of 50 against a current 30 shows 30 and 50; a current 70 then shows as the
		// high score, so the larger value is the one displayed.
		PlayerPrefs.SetInt("HIGHSCORE", 50);
		PlayerPrefs.SetInt("CURRENTSCORE", 30);
		GameController.myPlayerHealth = 0;
		Run("wait 0.1");
		Assert.Equal("Score: 30", Get<Text>("RestartScore").text);
		Assert.Equal("High Score: 50", Get<Text>("HighScore").text);
		PlayerPrefs.SetInt("CURRENTSCORE", 70);
		Run("wait 0.1");
		Assert.Equal("High Score: 70", Get<Text>("HighScore").text);
		GameObject round = Find("GameController");
		Run("press Restart");
		Assert.NotSame(round, Find("GameController"));
		Assert.False(Get<Canvas>("RestartCanvas").enabled);
		GameController.myPlayerHealth = 0;
		Run("wait 0.1", "press Play");
		Assert.Equal(1, Application.loadedLevel);
		GameController.myPlayerHealth = 0;
		Run("wait 0.1", "press Quit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void PauseStopsTimeAndTheMusicUntilResumed() {
		Start("Menu");
		Run("click Play", "tap StartButton", "press Btn_PausePlay");
		AudioSource music = Get<AudioSource>("GameMusic");
		// Pausing sets timeScale to 0 and PausePlay.paused, stops GameMusic, swaps the button to
		// spritePlay and shows the PausePlay object; a second press undoes each. Muting via
		// MusicToggle while paused keeps the music off after resuming.
		Assert.Equal(0, Time.timeScale);
		Assert.True(PausePlay.paused);
		Assert.False(music.isPlaying);
		Assert.Equal("spritePlay", Get<Image>("Btn_PausePlay").sprite.name);
		Assert.True(Find("PausePlay"));
		Run("press Btn_PausePlay");
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.Equal("spritePause", Get<Image>("Btn_PausePlay").sprite.name);
		Assert.False(Find("PausePlay"));
		Run("press Btn_PausePlay", "press MusicToggle", "press Btn_PausePlay");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void PauseTogglesStoreTheSettingsAndRunTheMusic() {
		Start("Menu");
		Run("click Play", "tap StartButton", "press Btn_PausePlay");
		// While paused the PausePlay object's own AudioSource plays; each toggle turned off stores
		// 0 under its key, and MusicToggle also stops and restarts that source.
		AudioSource music = Get<AudioSource>("PausePlay");
		Assert.True(music.isPlaying);
		Assert.True(Get<Toggle>("SFXToggle").isOn);
		Run("press MusicToggle", "press SFXToggle", "press BackViewToggle");
		Assert.False(music.isPlaying);
		foreach (string key in new[] { "Music", "Sound", "BackView" })
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		Run("press MusicToggle");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void RearViewOpensWithAnOutlineAndCloses() {
		Start("Menu");
		Run("click Play", "tap StartButton", "tap BackViewGuiBtn");
		Assert.True(Find("RearCamera"));
		Assert.Equal("texBackViewClose", Texture(Find("BackViewGuiBtn")));
		// The open rear view draws one GUI box at x 560, y 20, 220 wide and 150 high; pausing
		// removes the box, and closing the view leaves none.
		Assert.Equal(new Rect(560, 20, 220, 150), Assert.Single(GUI.boxes));
		Run("press Btn_PausePlay");
		Assert.Empty(GUI.boxes);
		Run("press Btn_PausePlay", "tap BackViewGuiBtn");
		Assert.False(Find("RearCamera"));
		Assert.Equal("texBackView", Texture(Find("BackViewGuiBtn")));
		Assert.Empty(GUI.boxes);
	}

	[Fact]
	public void ThePlayerRunningIntoAnEnemyIsLogged() {
		Start("SaveMyHome");
		Enemy(0, 0, 1.5f);
		Enemy(1, -1.5f, 0);
		CharacterController player = Get<CharacterController>("Player");
		player.Move(new Vector3(0, 0, 0.6f));
		player.Move(new Vector3(-0.6f, 0, 0));
		Printed(true, "hit with Spider by controller collider");
		Printed(true, "hit with zombie by controller collider");
	}

	[Fact]
	public void BloodHelperIsRemovedAsSoonAsItWakes() {
		Start("SaveMyHome");
		GameObject gun = Get<GameController>("GameController").goGun;
		// The blood effect comes from the gun's goParticleBlood prefab; one frame later the effect
		// still exists but its first child has destroyed itself.
		GameObject blood = (GameObject)GameObject.Instantiate(gun.GetComponent<MyGun>().goParticleBlood, Vector3.zero, Quaternion.identity);
		GameObject helper = blood.transform.GetChild(0).gameObject;
		Assert.True(helper);
		Engine.Step();
		Assert.True(blood);
		Assert.False(helper);
	}

	[Fact]
	public void DetachedObjectFollowsTheEffectSpeed() {
		Start("SaveMyHome");
		GameObject effect = new GameObject("Effect"), link = new GameObject("Link");
		Animator anim = link.AddComponent<Animator>();
		NcDetachObject.Create(effect, link);
		// The detach link makes the link's Animator follow the effect speed: AdjustSpeedRuntime
		// with 2 sets it to 2, while a direct OnUpdateEffectSpeed call with 3 and false leaves it
		// at 2.
		NcEffectBehaviour.AdjustSpeedRuntime(effect, 2);
		Assert.Equal(2, anim.speed);
		effect.GetComponent<NcDetachObject>().OnUpdateEffectSpeed(3, false);
		Assert.Equal(2, anim.speed);
	}
}
