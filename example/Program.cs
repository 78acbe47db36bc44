// The start: does the engine's part on the stand-in engine. It packs the streaming assets as the app
// package, builds each scene as the game's scenes hold their objects, runs frames from scene 0, taps
// Play, walks the player right, prints the HUD each game second, taps the Win or Lose panel and ends
// in the scene that follows.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sets up each scene by attaching components to new GameObjects, registers the scene builders with
/// Engine.scenes in the order written, and drives Engine.Frame in a loop capped at 100000 frames.
/// The loop tracks three things: the loaded level name, the first GUI label, and whichever Menu
/// currently exists. In the Menu scene it taps Play. In a Level scene it watches the HUD's Win and
/// Lose objects, taps whichever one shows, and then stops once the next scene loads.
/// </summary>
static class Program {
	static GameObject Make(string name, string tag, float x, float y)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static UILabel Label(string text)
	{
		UILabel label = new GameObject("Label").AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void Camera(bool follow)
	{
		GameObject camera = Make("Camera", "MainCamera", 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraTool>().key = "BackgroundColor";
		if (follow)
			camera.AddComponent<FollowPlayer>().offset = new Vector3(0, 2, -10);
	}

	/// <summary>
	/// Deactivates the object and returns it unchanged, so a template can be built and assigned in
	/// one expression without acting as a live object in the scene.
	/// </summary>
	static GameObject Prefab(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static void Level()
	{
		Camera(true);
		// Forty tiles sit at x 0 to 39, tagged "ground" on the Ground layer. The player starts at
		// (0, 1) just above them, and the Spawner at x 39 sits over the last tile.
		for (int i = 0; i < 40; i++)
		{
			GameObject tile = Make("Tile", "ground", i, 0);
			tile.layer = LayerMask.NameToLayer("Ground");
			tile.AddComponent<Collider2D>();
			tile.AddComponent<Renderer>().material.mainTexture = Resources.Load<Texture2D>("BluePanel");
		}

		GameObject player = Make("Player", "Player", 0, 1);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerControl>();
		player.AddComponent<ColorChanger>().playerColor = "playerColor";
		player.AddComponent<LayBombs>().bomb = Prefab(Make("Bomb", "BombPickup", 0, 0));
		player.AddComponent<PickUpNut>();
		// The rocket's Rigidbody2D is added below on the same object, so Gun holds the rocket's
		// body rather than its GameObject.
		GameObject rocket = Prefab(Make("Rocket", "Untagged", 0, 0));
		rocket.AddComponent<Collider2D>().isTrigger = true;
		rocket.AddComponent<Rocket>().explosion = Prefab(Make("Explosion", "Untagged", 0, 0));
		GameObject gun = Make("Gun", "Untagged", 0.5f, 1);
		gun.transform.parent = player.transform;
		gun.AddComponent<Gun>().rocket = rocket.AddComponent<Rigidbody2D>();

		GameObject enemy = Prefab(Make("Enemy", "Enemy", 0, 0));
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<Enemy>();
		enemy.AddComponent<ColorChanger>().enemyColor = "enemyColor";
		Make("Spawner", "Untagged", 39, 1).AddComponent<Spawner>().enemies = new[] { enemy };
		GameObject nut = Prefab(Make("Nut", "nut", 0, 0));
		nut.AddComponent<Collider2D>().isTrigger = true;
		SpawnerNut nuts = new GameObject("SpawnerNut").AddComponent<SpawnerNut>();
		nuts.nut = nut;
		nuts.spawnPoints = new[] { Make("NutPoint", "Untagged", 20, 1).transform };

		Menu hud = new GameObject("HUD").AddComponent<Menu>();
		hud.ggScore = Label("0");
		hud.mobScore = Label("0");
		hud.neededScore = Label("");
		hud.timeLeftLabel = Label("");
		// The TweenAlpha goes on the time-left label's own GameObject.
		hud.alpha = hud.timeLeftLabel.gameObject.AddComponent<TweenAlpha>();
		hud.Win = Prefab(new GameObject("Win"));
		hud.Lose = Prefab(new GameObject("Lose"));
		hud.timeLeft = 30;
		new GameObject("Pauser").AddComponent<Pauser>();
	}

	static void Main()
	{
		// CreateDirectory returns the existing directory if it is already there, so repeated runs
		// reuse the same work folder.
		string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tile-painter")).FullName;
		Application.dataPath = Path.Combine(work, "package.apk");
		Application.persistentDataPath = Path.Combine(work, "persistent");
		// ZipArchiveMode.Create refuses to overwrite an existing file, so any package from a
		// previous run is removed first. File.Delete does nothing when the file is absent.
		File.Delete(Application.dataPath);
		// Every file in StreamingAssets is copied under "assets/", following the Android package
		// layout.
		using (ZipArchive package = ZipFile.Open(Application.dataPath, ZipArchiveMode.Create))
			foreach (string file in Directory.GetFiles("StreamingAssets"))
				package.CreateEntryFromFile(file, "assets/" + Path.GetFileName(file));

		var scenes = new Dictionary<string, Action> {
			{ "Loader", () => new GameObject("Loader").AddComponent<getJson>() },
			{ "Menu", () => {
				Camera(false);
				new GameObject("Menu").AddComponent<Menu>().bestScore = Label("Best: ");
				Label("").gameObject.AddComponent<UILabelTool>().url = "Title";
			} },
			{ "Level", Level },
			{ "Help", () => new GameObject("Menu").AddComponent<Menu>() },
			{ "Level2", Level }, { "Level3", Level }, { "Level4", Level }, { "Level5", Level },
			{ "DeadEnd", () => new GameObject("DeadEnd").AddComponent<NotInternet>() },
		};
		Engine.scenes.AddRange(scenes);

		// Index 0 is the first registered scene, "Loader".
		Application.LoadLevel(0);
		// The axis stays at 1 for the whole run, so the player keeps moving right in every level.
		Input.axes["Horizontal"] = 1;
		string scene = null, shown = null;
		bool ended = false;
		// inScene is reset to 0 on the frame a scene change is seen, so inScene == 1 is the frame
		// after a scene first appears.
		for (int frame = 0, inScene = 0; frame < 100000; frame++, inScene++)
		{
			Engine.Frame();
			// The screen text is printed only when the first GUI label changes, not on every
			// frame.
			if (GUI.labels.Count > 0 && GUI.labels[0] != shown)
				Console.WriteLine("[screen] " + (shown = GUI.labels[0]));
			if (Application.loadedLevelName != scene)
			{
				Console.WriteLine("[scene " + Application.loadedLevel + "] " + (scene = Application.loadedLevelName));
				inScene = 0;
				// Returns on the first scene change after the Win or Lose tap.
				if (ended)
					return;
			}
			Menu menu = Engine.objects.Select(g => g.GetComponent<Menu>()).FirstOrDefault(m => m != null);
			List<UILabel> labels = Engine.objects.Select(g => g.GetComponent<UILabel>()).Where(l => l != null).ToList();
			if (scene == "Menu" && inScene == 1)
			{
				Console.WriteLine("[menu] " + string.Join(" | ", labels.Select(l => l.text)) + "; tap Play");
				menu.OnClickPlay();
			}
			// Only the Level builder sets Win, so the Menu and Help scenes, and frames after the
			// tap, skip the HUD checks.
			if (menu == null || menu.Win == null || ended)
				continue;
			// Prints on in-scene frames 1, 51, 101, and so on.
			if (inScene % 50 == 1)
				Console.WriteLine("[HUD] " + menu.timeLeftLabel.text + " | player " + menu.ggScore.text + " | enemies " + menu.mobScore.text + " | " + menu.neededScore.text);
			if (menu.Win.activeSelf || menu.Lose.activeSelf)
			{
				Console.WriteLine("[HUD] " + (menu.Win.activeSelf ? "Win" : "Lose") + " panel: tap");
				menu.OnClickWinDeath();
				// Marks the tap as done so it is not repeated while the next scene loads.
				ended = true;
			}
		}
	}
}
