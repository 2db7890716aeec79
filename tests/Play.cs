using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a level afresh as the example does, feeds it the example's commands and keeps what
/// it prints.
/// </summary>
public abstract class Play {
	protected readonly StringWriter printed = new StringWriter();

	protected void Start(string level) {
		Console.SetOut(printed);
		PausePlay.paused = PauseScript.paused = false;
		Player.Start(level);
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines)
			Player.Run(line);
	}

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name) where T : Component {
		return Find(name).GetComponent<T>();
	}

	protected static string Texture(GameObject go) {
		return (go.guiTexture ? go.guiTexture.texture : go.renderer.material.mainTexture).name;
	}

	protected void Printed(bool expected, string text) {
		Assert.Equal(expected, printed.ToString().Contains(text));
	}
}
