/*
 * Drives the Menu scene with clicks and waits, then checks textures, panel positions, PlayerPrefs
 * settings, music, printed log lines, the loaded level and the quit flag. Most tests wait 1.5
 * seconds after opening a panel before clicking inside it.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void PlayShowsHoverAndLoadingThenLoadsTheRound() {
		Start("Menu");
		IndexScript menu = Get<IndexScript>("Menu");
		// One click is enough for the hover texture, the loading overlay and the load of level 1.
		Run("click Play");
		Assert.Equal("texPlayBtnHover", Texture(menu.goPlayBtn));
		Assert.True(menu.goLoading.activeSelf);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("GameController"));
	}

	[Fact]
	public void ExitQuitsHalfASecondLater() {
		Start("Menu");
		Run("click Exit");
		Assert.Equal("texExitBtn", Texture(Find("Exit")));
		// The quit comes only after a delay: still false right after the click, true half a second
		// later.
		Assert.False(Application.quit);
		Run("wait 0.5");
		Assert.True(Application.quit);
	}

	[Fact]
	public void PlayAndExitAreIgnoredWhileTheSettingsPanelIsOpen() {
		Start("Menu");
		// With the settings panel open, Play and Exit change neither the level nor the quit flag.
		Run("click Settings", "wait 1.5", "click Play", "click Exit", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Application.quit);
		Assert.False(Find("LoadingOverlay"));
	}

	[Fact]
	public void PanelsSlideInAndOutAndTexturesReturnOnRelease() {
		Start("Menu");
		GameObject settings = Find("SettingsPanel"), developer = Find("DeveloperPanel");
		// A manual click and a single frame let the hover textures be read before the wait brings
		// the normal texture back.
		Input.Click(Camera.main.WorldToScreenPoint(Find("Developer").transform.position));
		Engine.Step();
		Assert.Equal("texDeveloperBtnHover", Texture(Find("Developer")));
		Assert.Equal("texDeveloperIconHover", Texture(Find("DeveloperIcon")));
		Run("wait 1.5");
		Assert.Equal("texDeveloperBtn", Texture(Find("Developer")));
		Assert.Equal(0, developer.transform.position.x);
		Run("click CloseDeveloper", "click Settings", "wait 1.5");
		// Open panels sit at 0; closed, the developer panel rests at x -15 and the settings panel
		// at y 10.
		Assert.Equal(-15, developer.transform.position.x);
		Assert.Equal(0, settings.transform.position.y);
		Assert.Equal("texSettingBtn", Texture(Find("Settings")));
		Run("click CloseSettings", "wait 1.5");
		Assert.Equal(10, settings.transform.position.y);
	}

	[Fact]
	public void CheckboxesFlipTheirTextureAndStoreTheSetting() {
		Start("Menu");
		foreach (string key in new[] { "Music", "Sound", "BackView" }) {
			Assert.Equal(1, PlayerPrefs.GetInt(key));
			Assert.Equal("texChecked", Texture(Find(key)));
		}
		AudioSource music = Get<AudioSource>("MenuMusic");
		Assert.True(music.isPlaying);
		// Each checkbox click stores 0 and shows texUnchecked; Music also stops the menu music,
		// and setting it again restarts it.
		Run("click Settings", "wait 1.5", "click Music", "click Sound", "click BackView");
		foreach (string key in new[] { "Music", "Sound", "BackView" }) {
			Assert.Equal(0, PlayerPrefs.GetInt(key));
			Assert.Equal("texUnchecked", Texture(Find(key)));
		}
		Assert.False(music.isPlaying);
		Run("click Music");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void DeveloperLinksOpenTheirPagesAndOkOnlyLogs() {
		Start("Menu");
		Run("click Developer", "wait 1.5", "click Ok");
		Printed(true, "ok");
		Printed(false, "open");
		Run("click FirstStudio", "click SecondStudio");
		Printed(true, "open http://www.first-studio.example");
		Printed(true, "open http://www.second-studio.example");
	}

	[Fact]
	public void TheBannerShowsWhenTheMenuStarts() {
		Start("Menu");
		Printed(true, "ad: banner shown");
	}
}
