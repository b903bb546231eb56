using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Starts level 1 as the menu's Commencer does, and runs its first frame.
	/// </summary>
	static GameObject Level()
	{
		Scenes.Register();
		Frame.Begin(1);
		Frame.Run(1);
		return GameObject.Find("Player");
	}

	/// <summary>
	/// Caps the wait at 1000 frames and then asserts, so a condition that never comes fails the
	/// test instead of hanging it.
	/// </summary>
	static void RunUntil(Func<bool> done, params string[] keys)
	{
		for (int i = 0; i < 1000 && !done(); i++)
			Frame.Run(1, keys);
		Assert.True(done());
	}

	static float Distance(GameObject a, GameObject b)
	{
		return (a.transform.position - b.transform.position).magnitude;
	}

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
		// LoadLevel only takes effect when the next frame runs, so the active scene is still the
		// menu here.
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Frame.Run(1);
		Assert.Equal("scenedev2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheExampleRunsTheGameFromTypedKeys()
	{
		var output = new StringWriter();
		// Console output is process-wide, which is one reason the tests must not run in parallel.
		Console.SetOut(output);
		// Each line gives a frame count and then the keys held: 1 frame of joystick button 7, then
		// 50 frames of D, so the last frame is 51.
		Console.SetIn(new StringReader("1 joystick button 7\n50 D\n"));
		Program.Main(new string[0]);
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.StartsWith("frame 1 scene 1 Level1 time 1", lines[0]);
		Assert.StartsWith("frame 51 scene 1 Level1 time 1 player (39.2, 0.0, 0.0) v (40.0, 0.0)", lines[^1]);
	}

	[Fact]
	public void WalkingTakesTheVelocityOfTheAnimatorState()
	{
		GameObject player = Level();
		Action<float, float, string[]> walk = (x, y, keys) =>
		{
			Frame.Run(2, keys);
			Assert.Equal(x, player.GetComponent<Rigidbody2D>().velocity.x, 0.01);
			Assert.Equal(y, player.GetComponent<Rigidbody2D>().velocity.y, 0.01);
		};
		walk(40, 0, new[] { "D" });
		// Z alone still gives a speed of 40: 10.36² + 38.64² ≈ 1600.
		walk(-10.36f, 38.64f, new[] { "Z" });
		walk(20.96f, 27.32f, new[] { "Z", "D" });
		walk(-20.96f, -27.32f, new[] { "S", "Q" });
		Input.axes["Horizontal"] = -1;
		walk(-40, 0, new string[0]);
		Input.axes.Clear();
		walk(0, 0, new string[0]);
		// Draw order follows height: a sprite lower on screen gets a larger sortingOrder, drawn on
		// top.
		Assert.Equal((int) Math.Round(-100 * player.transform.position.y), player.GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void ReleasingAnArrowHitsTheEnemiesInReachOncePerAttack()
	{
		GameObject player = Level();
		var animator = player.GetComponent<Animator>();
		var enemy = GameObject.Find("Ennemi_Cac").GetComponent<Follower>();
		Frame.Run(40, "S");
		RunUntil(() => Distance(player, enemy.gameObject) <= 5);
		// The enemy stands below: the point 6 above is out of its reach.
		Frame.Run(1, "UpArrow");
		Frame.Run(1);
		Assert.Equal("Attack_Up", animator.state);
		Frame.Run(1, "DownArrow");
		Frame.Run(1);
		// The first release hits only once, and the next hit has to wait until IsAttacking clears.
		Assert.Equal(2, enemy.vies);
		RunUntil(() => !animator.GetBool("IsAttacking"));
		Frame.Run(1, "DownArrow");
		Frame.Run(1);
		Assert.Equal(1, enemy.vies);
	}

	[Fact]
	public void StrikesCostLivesAndSlowThePlayerUntilHeDies()
	{
		GameObject player = Level();
		var behaviour = player.GetComponent<Player_Behaviour1>();
		var body = player.GetComponent<Rigidbody2D>();
		Frame.Run(40, "S");
		RunUntil(() => behaviour.print_life < 1);
		Frame.Run(40);
		// One strike takes 0.2 of the life.
		Assert.Equal(0.8f, behaviour.print_life);
		Frame.Run(2, "D");
		// While hurt, the walking speed is halved from 40 to 20, and it is back to 40 fifty frames
		// later.
		Assert.Equal(20, body.velocity.x);
		Frame.Run(50, "D");
		Assert.Equal(40, body.velocity.x);
		RunUntil(() => SceneManager.GetActiveScene().buildIndex == 0);
		AudioSource[] sounds = GameObject.FindGameObjectWithTag("Constant").GetComponents<AudioSource>();
		Assert.True(sounds[0].isPlaying);
		Assert.False(sounds[1].isPlaying);
	}

	[Fact]
	public void TheLifeBarShowsTheLifeLeft()
	{
		GameObject player = Level();
		var bar = GameObject.Find("Canvas_Barre_de_Vie").GetComponent<CanvasBDVScript>();
		Func<float> width = () => GUI.drawn.Last(box => box.image == bar.fgImage).visible.width;
		// 76.8 after one strike is 0.8 of the full width of 96.
		Assert.Equal(96, width(), 0.01);
		player.SendMessage("Degat_Coll");
		Frame.Run(1);
		Assert.Equal(76.8, width(), 0.01);
	}

	[Fact]
	public void TheMeleeEnemyChasesThePlayerAndStrikesHim()
	{
		GameObject player = Level();
		GameObject enemy = GameObject.Find("Ennemi_Cac");
		var animator = enemy.GetComponent<Animator>();
		var body = enemy.GetComponent<Rigidbody2D>();
		Frame.Run(40, "S");
		RunUntil(() => animator.GetBool("IsChasing"));
		Frame.Run(1);
		Vector2 velocity = body.velocity;
		Vector2 toPlayer = player.transform.position - enemy.transform.position;
		// Chases at about 10, straight at the player, since the cosine of the angle is 1.
		Assert.InRange(velocity.magnitude, 9, 11);
		Assert.Equal(1, Vector2.Dot(velocity, toPlayer) / velocity.magnitude / toPlayer.magnitude, 0.001);
		Assert.True(animator.GetBool("GoRight"));
		Assert.Equal((int) Math.Round(-100 * enemy.transform.position.y), enemy.GetComponent<SpriteRenderer>().sortingOrder);
		// A wall stops it as a collision would: back where the step began, and no velocity left.
		Frame.Run(50);
		// 0.02 is taken as one frame's time step, so this undoes the last move.
		enemy.transform.position -= 0.02f * body.velocity;
		body.velocity = new Vector2(0, 0);
		Frame.Run(10);
		Assert.InRange(body.velocity.magnitude, 9, 11);
		// After the stop it keeps its speed but heads at right angles to its old course.
		Assert.Equal(0, Vector2.Dot(body.velocity, velocity), 0.01);
		RunUntil(() => animator.state == "Attack");
		Assert.InRange(Distance(player, enemy), 0, 5);
		Assert.Equal(0, body.velocity.magnitude);
		Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.8f, player.GetComponent<Player_Behaviour1>().print_life);
	}

	[Fact]
	public void TheHeavyEnemyIsSlowerReachesFurtherAndHurtsByTouch()
	{
		GameObject player = Level();
		GameObject enemy = GameObject.Find("Ennemi_Cos");
		var animator = enemy.GetComponent<Animator>();
		Assert.Equal(3, enemy.GetComponent<Follower>().vies);
		RunUntil(() => animator.GetBool("IsChasing"), "Q");
		Frame.Run(1, "Q");
		// About 5, half the speed of the melee enemy.
		Assert.InRange(enemy.GetComponent<Rigidbody2D>().velocity.magnitude, 4.5, 5.5);
		// Its collider touches the player before he is within its reach of 10.
		RunUntil(() => player.GetComponent<Player_Behaviour1>().print_life < 1, "Q");
		Assert.InRange(Distance(player, enemy), 10, 11);
		RunUntil(() => animator.state == "Attack");
		// The attack begins inside the reach of 10 but not closer than 5.
		Assert.InRange(Distance(player, enemy), 5, 10);
	}

	[Fact]
	public void AHitInjuresKnocksBackAndKillsTheEnemy()
	{
		GameObject player = Level();
		GameObject enemy = GameObject.Find("Ennemi_Cac");
		var follower = enemy.GetComponent<Follower>();
		Frame.Run(40, "S");
		RunUntil(() => Distance(player, enemy) <= 5);
		enemy.SendMessage("Degat_Hit", 1);
		enemy.SendMessage("Degat_Hit", 1);
		// Each hit takes one life.
		Assert.Equal(1, follower.vies);
		Frame.Run(14);
		Vector2 velocity = enemy.GetComponent<Rigidbody2D>().velocity;
		// Knockback at a speed of 20, pointing away from the player.
		Assert.Equal(20, velocity.magnitude, 0.01);
		Assert.True(Vector2.Dot(velocity, enemy.transform.position - player.transform.position) > 0);
		Assert.True(follower.IsInjured);
		// The injury ends between the 14th and the 16th frame after the hits.
		Frame.Run(2);
		Assert.False(follower.IsInjured);
		enemy.SendMessage("Degat_Hit", 1);
		Frame.Run(1);
		Assert.Null(GameObject.Find("Ennemi_Cac"));
	}

	[Fact]
	public void TheMenuClearsTheLastRunStartsAndQuits()
	{
		Scenes.Register();
		Frame.Begin(0);
		// Set to 0 first so the assertion below shows the menu restoring it to 1.
		Time.timeScale = 0;
		Frame.Run(1, "joystick button 7");
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Time.timeScale);
		Frame.Run(1);
		Frame.Run(1, "Space");
		Frame.Run(1, "joystick button 6");
		Frame.Run(1);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Null(GameObject.Find("Player"));
		Assert.Null(GameObject.Find("Canvas_Barre_de_Vie"));
		Assert.Null(GameObject.Find("Pause_Panel"));
		Frame.Run(1, "joystick button 6");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PauseStopsTimeUntilContinuerOrQuitter()
	{
		GameObject player = Level();
		Assert.Null(GameObject.Find("Pause_Panel"));
		Frame.Run(1, "Space");
		Assert.NotNull(GameObject.Find("Pause_Panel"));
		Frame.Run(10, "D");
		// While paused, time is stopped, so holding D does not move him.
		Assert.Equal(0, player.transform.position.x);
		Frame.Run(1, "joystick button 0");
		Assert.Null(GameObject.Find("Pause_Panel"));
		Assert.Equal(1, Time.timeScale);
		Frame.Run(1, "Space");
		Assert.Equal(0, Time.timeScale);
		Frame.Run(1, "joystick button 6");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		// Quitting from the pause restores time, so the menu does not stay frozen.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ExitsLoadTheNextLevelWithThePlayerAtItsEntrance()
	{
		GameObject player = Level();
		RunUntil(() => SceneManager.GetActiveScene().buildIndex == 2, "D");
		Assert.InRange(player.transform.position.x, 9, 10);
		Assert.Equal(-20.5f, player.transform.position.y);
		// The same player object is carried into the next level, not a new one.
		Assert.Same(player, GameObject.Find("Player"));
		Assert.NotNull(GameObject.Find("Canvas_Barre_de_Vie"));
		Assert.NotNull(GameObject.Find("Canvas"));

		Frame.Run(2);
		SceneManager.LoadScene(11);
		Frame.Run(1);
		// Placing him at this point in scene 11 must bring him back to scene 2 at (-23.75, 78).
		player.transform.position = new Vector3(-40, 148, 0);
		Frame.Run(1);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(-23.75f, player.transform.position.x);
		Assert.Equal(78, player.transform.position.y);
	}

	[Fact]
	public void ARoomsExitSavesItAndLoadsTheNextRoom()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		// A fresh directory, so the save file read back can only come from this run.
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		GameObject player = Level();
		Room room = GameObject.Find("Salle").GetComponent<Room>();
		RunUntil(() => SceneManager.GetActiveScene().name == "scenedev2", "Z", "D");
		var save = new System.Xml.XmlDocument();
		save.Load(Path.Combine(Application.dataPath, "SaveRoom.xml"));
		Assert.Equal("1", save.SelectSingleNode("//RoomNumber").InnerText);
		Assert.Equal(room.m_entree_sortie.ToString(), save.SelectSingleNode("//m_entree_sortie").InnerText);
		// Moved 10 to the left of where he touched the exit.
		Assert.True(((Vector2) (player.transform.position + new Vector3(10, 0, 0) - room.transform.position)).magnitude < 3);
		Assert.Contains("done", log.ToString());
	}

	[Fact]
	public void OnlyThePlayerPicksACoinUp()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		GameObject player = Level();
		GameObject coin = GameObject.Find("Coin");
		// Puts the heavy enemy on the coin: it must not pick it up.
		GameObject.Find("Ennemi_Cos").transform.position = coin.transform.position;
		Frame.Run(1);
		Assert.NotNull(GameObject.Find("Coin"));
		RunUntil(() => GameObject.Find("Coin") == null, "D");
		Assert.Contains("Coin !", log.ToString());
	}
}
