/*
 * Checks both loading scenes: each ends with the round's GameController present and the Loader
 * gone, the plain one after a short wait, the streaming one at once.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Play {

	[Fact]
	public void LoadingSceneAddsTheRoundAndRemovesItself() {
		Start("Loading");
		Printed(true, "Game controller not loaded!!");
		Run("wait 0.1");
		Printed(true, "Game controller loaded!!");
		Assert.NotNull(Find("GameController"));
		Assert.Null(Find("Loader"));
	}

	[Fact]
	public void StreamingLoadLoadsTheRoundOnceAvailable() {
		Start("StreamLoading");
		Printed(true, "loading...");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("GameController"));
		Assert.Null(Find("Loader"));
	}
}
