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
		SceneManager.Register(12, "scenedev2", () => { });
		Frame.Begin(12);
		LevelManager.SetParameter("coins", 1);
		LevelManager.SetParameter("coins", 2);
		Assert.Equal(2, LevelManager.GetParameter("coins"));
		Assert.Null(LevelManager.GetParameter("missing"));
		LevelManager.ClearParameters();
		Assert.Null(LevelManager.GetParameter("coins"));

		SceneManager.Register(0, "Menu", () => { });
		LevelManager.LoadLevel("Menu");
		Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
		Frame.Run(1);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}
}
