// Plays the Unity editor's part: builds the objects that the game's scene files and animator
// controllers would hold, and registers the scenes in their build order.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	static readonly string[] sides = { "Up", "Down", "Left", "Right" };

	public static void Register()
	{
		SceneManager.Register(0, "Menu", () => new GameObject("Menu").AddComponent<ScriptMenu>());
		SceneManager.Register(1, "Level1", Level1);
		for (int i = 2; i <= 11; i++)
			SceneManager.Register(i, "Level" + i, Exits);
		SceneManager.Register(12, "scenedev2", () => Room("Salle", 2, 0, -60));
	}

	static void Level1()
	{
		GameObject player = Body("Player", "Player", 0, 0, 1);
		PlayerController(player.GetComponent<Animator>());
		var behaviour = player.AddComponent<Player_Behaviour1>();

		var canvas = new GameObject("Canvas");
		canvas.AddComponent<Pause_Script>();
		behaviour.canvas = canvas.AddComponent<Canvas>();
		new GameObject("Pause_Panel").transform.parent = canvas.transform;

		var bar = new GameObject("Canvas_Barre_de_Vie").AddComponent<CanvasBDVScript>();
		bar.player = behaviour;
		bar.bgImage = new Texture2D();
		bar.fgImage = new Texture2D();

		// The death sound, then the music, which plays on awake.
		var constant = new GameObject("Constant") { tag = "Constant" };
		constant.AddComponent<deathscript>();
		constant.AddComponent<AudioSource>();
		constant.AddComponent<AudioSource>().Play();

		GameObject melee = Body("Ennemi_Cac", "Ennemy", 0, -80, 1);
		EnemyController(melee.GetComponent<Animator>());
		melee.AddComponent<Ennemi_Cac_Behaviour>();
		GameObject heavy = Body("Ennemi_Cos", "Ennemy", -80, 0, 10);
		EnemyController(heavy.GetComponent<Animator>());
		heavy.AddComponent<Cac_Cos_Behaviour>();

		Trigger("Coin", "Coin", 20, 0, 1).AddComponent<coin_script>();
		Exits();
		Room("Salle", 1, 52, 68);
		behaviour.SalleT2 = Frame.Prefab(Room("SalleT2", 2, 0, -60));
	}

	/// <summary>
	/// The player arrives 138 left and 20.5 down of the right exit, or 16.25 right and 70 down of the top one: clear of both.
	/// </summary>
	static void Exits()
	{
		Trigger("SortieDroite", "Untagged", 150, 0, 2).AddComponent<SortieDroiteScript>();
		Trigger("SortieHaut", "Untagged", -40, 150, 2).AddComponent<SortieHautScripte>();
	}

	static GameObject Room(string name, int number, float x, float y)
	{
		var room = new GameObject(name);
		room.transform.position = new Vector3(x, y, 0);
		room.AddComponent<Room>().m_RoomNumber = number;
		room.AddComponent<RoomManagement>();
		Trigger("Sortie", "Untagged", x, y, 2).AddComponent<Sortie_niveau>().transform.parent = room.transform;
		return room;
	}

	static GameObject Body(string name, string tag, float x, float y, float radius)
	{
		GameObject body = Trigger(name, tag, x, y, radius);
		body.AddComponent<Animator>();
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<SpriteRenderer>();
		body.AddComponent<AudioSource>();
		return body;
	}

	static GameObject Trigger(string name, string tag, float x, float y, float radius)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<CircleCollider2D>().radius = radius;
		return go;
	}

	/// <summary>
	/// An attack flag leads to its attack state for 0.3 s, then to the stand state of the facing;
	/// the Go flags lead to the walking states, none of them to standing.
	/// </summary>
	static void PlayerController(Animator animator)
	{
		bool left = false;
		foreach (string side in sides)
			animator.behaviours["Attack_" + side] = new isattacking();
		animator.behaviours["Stand_Right"] = animator.behaviours["Stand_Left"] = new Reset_Attack();
		animator.state = "Stand_Right";
		animator.controller = a =>
		{
			string horizontal = a.GetBool("GoLeft") ? "Left" : a.GetBool("GoRight") ? "Right" : "";
			string vertical = a.GetBool("GoUp") ? "Up" : a.GetBool("GoDown") ? "Down" : "";
			if (horizontal != "")
				left = horizontal == "Left";
			string stand = left ? "Stand_Left" : "Stand_Right";
			if (a.state.StartsWith("Attack_"))
				return a.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.3f ? a.state : stand;
			foreach (string side in sides)
				if (a.GetBool("Attack" + side))
					return "Attack_" + side;
			return vertical + horizontal == "" ? stand : "Go_" + vertical + horizontal;
		};
	}

	/// <summary>
	/// An attack flag leads to the attack state for 0.5 s, then to chasing while IsChasing, else to idle.
	/// </summary>
	static void EnemyController(Animator animator)
	{
		animator.behaviours["Attack"] = new reset_ennemy();
		animator.state = "Idle";
		animator.controller = a =>
		{
			if (a.state == "Attack" ? a.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f : a.GetBool("AttackLeft") || a.GetBool("AttackRight"))
				return "Attack";
			return a.GetBool("IsChasing") ? "Chase" : "Idle";
		};
	}
}
