// The start: a console host that plays the engine's part. It builds the game scene in code, sends
// Start, runs frames and delivers the clicks typed on standard input, one line at a time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game scene in memory from a console or from tests, with no engine.
/// </summary>
public class Game {

	public GamePlayController controller;
	public EnemySpwaner spwaner;
	GameObject[] scripts;
	/// <summary>
	/// Public instance fields that GamePlayController itself declares, read once. The constructor
	/// fills them, Click finds buttons by field name and State lists the active panels.
	/// </summary>
	static FieldInfo[] fields = typeof(GamePlayController).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

	public Game () {
		GameObject screen = new GameObject("GamePlayController");
		controller = screen.AddComponent<GamePlayController>();
		screen.AddComponent<AudioSource>();
		// Every GameObject field gets a new object named after the field, all before Start is
		// sent, so Start finds each of them set.
		foreach (FieldInfo field in fields)
			if (field.FieldType == typeof(GameObject)) field.SetValue(controller, new GameObject(field.Name));

		GameObject waves = new GameObject("EnemySpwaner");
		spwaner = waves.AddComponent<EnemySpwaner>();
		// The four templates are tagged Enemy but made inactive, so FindGameObjectsWithTag skips
		// them and neither Kill nor State counts them.
		spwaner.Enemy = new GameObject[4];
		for (int i = 0; i < spwaner.Enemy.Length; i++) {
			spwaner.Enemy[i] = new GameObject("Enemy" + i);
			spwaner.Enemy[i].tag = "Enemy";
			spwaner.Enemy[i].SetActive(false);
		}
		// Spawn point i sits at x = i, so an enemy placed on a spawn point shows its point index
		// as the x that State prints.
		spwaner.spwanpoints = new GameObject[60];
		for (int i = 0; i < spwaner.spwanpoints.Length; i++) {
			spwaner.spwanpoints[i] = new GameObject("spwanpoint" + i);
			spwaner.spwanpoints[i].transform.position = new Vector3(i, 0, 0);
		}

		GameObject player = new GameObject("PlayerMovement");
		player.AddComponent<PlayerMovement>();
		// Send visits these three in this order, so the controller gets each message before the
		// spawner and the player. Objects made later, such as spawned enemies, get no Start or
		// Update.
		scripts = new GameObject[] { screen, waves, player };
		Send("Start");
		Frame();
	}

	void Send (string message) {
		foreach (GameObject go in scripts) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	public void Frame () {
		Send("Update");
	}

	public bool Click (string name) {
		FieldInfo field = fields.FirstOrDefault(f => f.Name == name);
		GameObject button = field == null ? null : field.GetValue(controller) as GameObject;
		// Returns false for a name that is no controller field, for a field that is null or not a
		// GameObject, and for an object with no UIEventListener.
		if (button == null || button.GetComponent<UIEventListener>() == null) return false;
		button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	public void Kill () {
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) UnityEngine.Object.Destroy(enemy);
	}

	public string State () {
		var panels = fields.Where(f => f.Name.EndsWith("Panel") && ((GameObject)f.GetValue(controller)).activeSelf);
		return "level " + Application.loadedLevel + " | timeScale " + Time.timeScale
			+ " | panels " + string.Join(",", panels.Select(f => f.Name))
			+ " | enemies at " + string.Join(",", GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.transform.position.x))
			+ " | index " + PlayerMovement.index
			+ " | zoom sound " + (controller.GetComponent<AudioSource>().isPlaying ? "playing" : "stopped");
	}

	public static void Main () {
		Game game = new Game();
		Console.WriteLine(game.State());
		string line;
		// Each line is either kill or a button name. Either way, one frame runs before the state
		// is printed, even after an unknown name.
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line == "kill") game.Kill();
			else if (!game.Click(line)) Console.WriteLine("No button is named " + line);
			game.Frame();
			Console.WriteLine(game.State());
		}
	}
}
