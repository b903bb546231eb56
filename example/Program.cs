// Plays the Unity editor's part: starts the game at the menu and runs it from the keys typed on
// standard input, printing what happens.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// Reads lines of a frame count and the keys held during those frames, comma-separated, e.g.
	/// "50 D", "25 D,Z" or "1 joystick button 7", and prints a status line after each.
	/// </summary>
	public static void Main(string[] args)
	{
		Application.dataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Directory.GetCurrentDirectory();
		Scenes.Register();
		Frame.Begin(0);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "")
				continue;
			string[] keys = words.Length > 1 ? words[1].Split(',').Select(key => key.Trim()).ToArray() : new string[0];
			Frame.Run(int.Parse(words[0]), keys);
			Console.WriteLine(Status());
		}
	}

	static string Status()
	{
		Scene scene = SceneManager.GetActiveScene();
		string status = "frame " + Frame.count + " scene " + scene.buildIndex + " " + scene.name + " time " + Time.timeScale;
		GameObject player = GameObject.Find("Player");
		if (player != null)
			status += " player " + player.transform.position + " v " + player.GetComponent<Rigidbody2D>().velocity
				+ " life " + player.GetComponent<Player_Behaviour1>().print_life;
		GameObject bar = GameObject.Find("Canvas_Barre_de_Vie");
		if (bar != null)
			status += " bar " + GUI.drawn.LastOrDefault(box => box.image == bar.GetComponent<CanvasBDVScript>().fgImage).visible.width;
		status += " pause " + (GameObject.Find("Pause_Panel") != null ? "shown" : "hidden");
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Ennemy"))
			status += " | " + enemy.name + " " + enemy.transform.position + " lives " + enemy.GetComponent<Follower>().vies;
		return status + " | coins " + GameObject.FindGameObjectsWithTag("Coin").Length;
	}
}
