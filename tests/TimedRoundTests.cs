/*
 * Plays the TimedRound level, where clicking StartButton shows the player, crosshair and spider
 * groups and starts a countdown from 30, and checks the timer and score text, restart, pause and
 * settings.
 */
using UnityEngine;
using Xunit;

public class TimedRoundTests : Play {

	[Fact]
	public void TimerCountsDownAfterTwoSecondsThenTheRoundEnds() {
		Start("TimedRound");
		GUIText timer = Get<GUIText>("TimerText");
		Run("click StartButton");
		foreach (string name in new[] { "Player", "Crosshair", "SpidersSlow", "SpidersFast" })
			Assert.True(Find(name));
		Assert.False(Find("StartButton"));
		// The first two seconds do not count: at 1.9 seconds the timer still reads 30, and at 4.9
		// it reads 27.
		Run("wait 1.9");
		Assert.Equal("TIME LEFT:\n30", timer.text);
		Run("wait 3");
		Assert.Equal("TIME LEFT:\n27", timer.text);
		// Five seconds paused leave 27; 31 more seconds run it to 0, bringing up game over and
		// restart and removing the player and crosshair.
		Run("key Escape", "wait 5", "key Escape");
		Assert.Equal("TIME LEFT:\n27", timer.text);
		Run("wait 31");
		Assert.Equal("TIME LEFT:\n0", timer.text);
		Assert.True(Find("GameOverText"));
		Assert.True(Find("RestartButton"));
		Assert.False(Find("Player"));
		Assert.False(Find("Crosshair"));
	}

	[Fact]
	public void ScoreShowsWhenTheRoundStarts() {
		Start("TimedRound");
		Assert.Equal("", Get<GUIText>("ScoreText").text);
		Run("click StartButton");
		Assert.Equal("SCORE:\n0", Get<GUIText>("ScoreText").text);
	}

	[Fact]
	public void PlayAgainReloadsTheRound() {
		Start("TimedRound");
		// A timeLeft of half a second ends the round inside the six-second wait; restart reloads
		// level 2 with the timer back at 30.
		Get<HT_GameController>("HT_GameController").timeLeft = 0.5f;
		Run("click StartButton", "wait 6", "click RestartButton");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Find("StartButton"));
		Assert.False(Find("RestartButton"));
		Assert.Equal("TIME LEFT:\n30", Get<GUIText>("TimerText").text);
	}

	[Fact]
	public void EscapeOrThePauseButtonTogglesPause() {
		Start("TimedRound");
		AudioSource music = Get<AudioSource>("Music");
		Assert.True(music.isPlaying);
		Run("key Escape");
		Assert.True(PauseScript.paused);
		Assert.Equal(0, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.Equal("texPlayBtn", Texture(Find("PauseButton")));
		Run("tap PauseButton");
		Assert.False(PauseScript.paused);
		Assert.Equal(1, Time.timeScale);
		Assert.True(music.isPlaying);
		Assert.Equal("texPauseBtn", Texture(Find("PauseButton")));
	}

	[Fact]
	public void CheckboxesFlipAndTheMusicFollowsUnlessPaused() {
		Start("TimedRound");
		AudioSource music = Get<AudioSource>("Music");
		Run("tap SoundCheckbox", "tap MusicCheckbox");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal("texUnchecked", Texture(Find("SoundCheckbox")));
		Assert.Equal("texUnchecked", Texture(Find("MusicCheckbox")));
		Assert.False(music.isPlaying);
		// While paused, Music turns back on in PlayerPrefs and on the box, but the music waits for
		// Escape to resume.
		Run("key Escape", "tap MusicCheckbox");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal("texChecked", Texture(Find("MusicCheckbox")));
		Assert.False(music.isPlaying);
		Run("key Escape");
		Assert.True(music.isPlaying);
	}
}
