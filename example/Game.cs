// The host's part of the engine: registers the levels, builds the "play" scene from the game's
// classes, runs frames and turns typed commands into input.
using System;
using System.Linq;
using System.Reflection;
using SimpleJSON;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Read by BuildPlay when the level is built: "keys" gets the keyboard scripts, "hold" adds
	/// PointCapture, and any other value gets ClickPoint.
	/// </summary>
	public static string controls = "tap";

	/// <summary>Registers the levels, loads "play" and runs the frame that builds it.</summary>
	public static void Start(string controls)
	{
		// Set before the load, since BuildPlay reads it only when Engine.Frame builds the level.
		Game.controls = controls;
		Application.levels.Clear();
		Application.levels.Add(("home", () => { }));
		Application.levels.Add(("play", BuildPlay));
		// LoadLevel only records the pending index, and the next frame builds the level at its
		// end. The scripts' Start runs only on a later frame, so the first State still shows the
		// countdown at 0.00.
		Application.LoadLevel("play");
		Engine.Frame();
	}

	/// <summary>
	/// A trigger box gets OnTriggerEnter and OnTriggerExit and is never pushed apart from other
	/// boxes.
	/// </summary>
	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject box = new GameObject(name) { tag = tag };
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Physics.step checks a pair only when one of its boxes has a Rigidbody. Without gravity the
	/// body keeps its place unless a solid contact pushes it.
	/// </summary>
	static void Body(GameObject g, bool gravity) => g.AddComponent<Rigidbody>().useGravity = gravity;

	/// <summary>A plane lying flat under the camera, with a collider to take clicks.</summary>
	static GameObject Plane(string name, float width, float height)
	{
		GameObject plane = UFTMeshUtil.createPlane(width, height);
		plane.name = name;
		plane.transform.rotation = Quaternion.Euler(90, 0, 0);
		// Colliders here stay aligned with the world whatever the rotation, so this one lies flat,
		// with width along x, height along z and a thickness of 0.1.
		plane.AddComponent<BoxCollider>().size = new Vector3(width, 0.1f, height);
		return plane;
	}

	/// <summary>A menu background with its buttons in a row; a null name leaves its place empty.</summary>
	static GameObject Menu(string name, params string[] buttons)
	{
		GameObject menu = Plane(name, 24, 14);
		// Marks a menu: State reports "menu up" while any such component is in the scene.
		menu.AddComponent<ContainerPauseMenu>();
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i] == null) continue;
			GameObject button = Plane(buttons[i], 4, 2);
			button.AddComponent<UFTButton>();
			button.transform.parent = menu.transform;
			// Indices 0, 1 and 2 give x of -6, 0 and 6. The parent's 90° turn maps local z -0.5 to
			// world y +0.5, so each button sits above its background, nearer the camera, and a
			// click ray meets the button first.
			button.transform.localPosition = new Vector3(6 * i - 6, 0, -0.5f);
		}
		return menu;
	}

	static void BuildPlay()
	{
		// While this is set, new objects stay out of the scene and get no Awake. They act only
		// through their Instantiate clones.
		Engine.makingPrefabs = true;
		GameObject coin = Box("coin", "Untagged", Vector3.zero, Vector3.one, false);
		coin.AddComponent<Coint>();
		Body(coin, true);
		GameObject timePlus = Box("time_plus", "Untagged", Vector3.zero, Vector3.one, false);
		timePlus.AddComponent<TiimePlusScript>();
		GameObject pauseMenu = Menu("background_pause_menu.fw.png", "resume_click.fw.png", "replay_click.fw.png", "home_click.fw.png");
		GameObject endGameMenu = Menu("background_end_game.fw.png", null, "replay_click.fw.png", "home_click.fw.png");
		// Must be cleared before the scene objects are made, or they would never update or
		// collide.
		Engine.makingPrefabs = false;

		Box("ground", "Untagged", new Vector3(0, 6, 0), new Vector3(60, 11, 44), false);
		Box("floor", "floor", new Vector3(0, 10.6f, 0), new Vector3(60, 2, 44), true);

		// Camera.main finds the camera by this tag; without it, no click reaches OnMouseDown.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 55, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		camera.AddComponent<Camera>();
		MyObject myObject = camera.AddComponent<MyObject>();
		myObject.CoinScore = coin;
		myObject.TimePlus = timePlus;

		// The blocks stand at MyObject's own slots.
		JSONNode slots = JSONNode.Parse((string)typeof(MyObject).GetField("position", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(myObject));
		for (int i = 0; i < slots.Count; i++)
		{
			GameObject block = Box("pijakan", "pijakan", new Vector3(slots[i][0].AsFloat, slots[i][1].AsFloat, slots[i][2].AsFloat), new Vector3(6, 0.6f, 6), true);
			block.AddComponent<cube>();
			// Blocks are triggers, so nothing pushes them, and without gravity they stay at their
			// slots.
			Body(block, false);
		}

		GameObject player = Box("katak", "Player", new Vector3(-0.8f, 13, 9), Vector3.one, false);
		Body(player, true);
		// Each control gets the jump height that keeps its leaps on screen.
		if (controls == "keys")
		{
			player.AddComponent<katak>().jumpHeight = 1000;
		}
		else
		{
			player.AddComponent<Jumping>().jumpHeight = 300;
			if (controls == "hold") player.AddComponent<PointCapture>();
			else player.AddComponent<ClickPoint>();
		}

		// Its bottom, at 11.7 - 0.2, starts exactly on the ground's top at 6 + 5.5 = 11.5.
		GameObject enemy = Box("enemy", "Enemy", new Vector3(28, 11.7f, -21), new Vector3(1, 0.4f, 1), false);
		Body(enemy, true);
		EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
		enemyScript.anim = enemy.AddComponent<Animation>();
		enemyScript.backgroundEndGameMenuParse = endGameMenu;
		enemy.AddComponent<NavMeshAgent>();
		if (controls == "keys") enemy.AddComponent<navMashSample>().targetTranform = player.transform;
		else enemy.AddComponent<EnemyNavAgent>().TargetTranform = player.transform;

		// At y 40 it lies between the camera at 55 and the ground, so a click over it hits it
		// first.
		Plane("menu_click.fw.png", 2, 2).AddComponent<UFTButton>().transform.position = new Vector3(-10, 40, 7);
		new GameObject("menu_manager").AddComponent<BtnMenuManagerOnPlay>().backgroundMenuParse = pauseMenu;
		new GameObject("score").AddComponent<ScorePointCoroutine>();
		new GameObject("time_out").AddComponent<TimeOutScript>().backgroundEndGameMenuParse = endGameMenu;
	}

	/// <summary>How many there are in the scene, and where.</summary>
	static string Where(Type type)
	{
		UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(type);
		return found.Length + string.Concat(found.Select(c => " " + ((Component)c).transform.position));
	}

	public static string State()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// time grows by deltaTime, which is 0 while timeScale is 0, so it stands still then.
		return $"level {Application.loadedLevelName} time {Time.time:F2} timeScale {Time.timeScale} " +
			$"player {(player != null ? player.transform.position.ToString() : "none")} score {ScorePointCoroutine.YourCoin} " +
			$"coinsLeft {PublicVar.CointCount} coins {Where(typeof(Coint))} timePlus {Where(typeof(TiimePlusScript))} " +
			$"seconds {TimeOutScript.timeCountDown:F2} menu {(UnityEngine.Object.FindObjectOfType(typeof(ContainerPauseMenu)) != null ? "up" : "none")}";
	}

	/// <summary>Runs n frames, holding the key through them and pressing it on the first.</summary>
	static void Frames(int n, KeyCode key)
	{
		// The key counts as held on every frame but as pressed only on the first, since Frame
		// empties Input.down after each frame.
		for (int i = 0; i < n; i++)
		{
			Input.held.Clear();
			if (key != KeyCode.None) Input.held.Add(key);
			if (key != KeyCode.None && i == 0) Input.down.Add(key);
			Engine.Frame();
		}
		Input.held.Clear();
		Input.axes.Clear();
	}

	/// <summary>Takes one command line and answers with the state after it.</summary>
	public static string Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.FirstOrDefault())
			{
				case "click":
				case "hold":
					Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
					// "click x y" runs one frame, and "hold x y n" runs n frames with OnMouseDown
					// only on the first.
					Frames(w[0] == "click" ? 1 : int.Parse(w[3]), KeyCode.Mouse0);
					break;
				case "key":
					Frames(int.Parse(w[2]), Enum.Parse<KeyCode>(w[1], true));
					break;
				case "axis":
					Input.axes["Horizontal"] = float.Parse(w[1]);
					Input.axes["Vertical"] = float.Parse(w[2]);
					Frames(int.Parse(w[3]), w.Length > 4 ? Enum.Parse<KeyCode>(w[4], true) : KeyCode.None);
					break;
				case "wait":
					Frames(int.Parse(w[1]), KeyCode.None);
					break;
				default:
					return "unknown command: " + line;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// A missing word, a malformed number or an unknown key name lands here. Exceptions of
			// other types thrown by the game's scripts still propagate.
			return "unknown command: " + line;
		}
		return State();
	}
}
