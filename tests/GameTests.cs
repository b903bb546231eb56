using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void LevelManagerKeepsParametersAndLoadsLevelsByName()
	{
		Scenes.Register();
		Frame.Begin(0);
		LevelManager.SetParameter("coins", 1);
		LevelManager.SetParameter("coins", 2);
		Assert.Equal(2, LevelManager.GetParameter("coins"));
		Assert.Null(LevelManager.GetParameter("missing"));
		LevelManager.ClearParameters();
		Assert.Null(LevelManager.GetParameter("coins"));

		LevelManager.LoadLevel("scenedev2");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Frame.Run(1);
		Assert.Equal("scenedev2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheExampleRunsTheGameFromTypedKeys()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader("1 joystick button 7\n50 D\n"));
		Program.Main(new string[0]);
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.StartsWith("frame 1 scene 1 Level1 time 1", lines[0]);
		Assert.StartsWith("frame 51 scene 1 Level1 time 1 player (39.2, 0.0, 0.0) v (40.0, 0.0)", lines[^1]);
	}
}
