using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is global, as Unity is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a fresh launch would (the device reset and the game's statics back to their
/// first values) in a scene that the example builds, and reads what the player would see.
/// </summary>
static class Game
{
	static readonly (FieldInfo field, object value)[] statics = typeof(GameController).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	static Game() => Scenes.Register();

	public static void Launch()
	{
		Host.Reset();
		foreach ((FieldInfo field, object value) in statics)
			field.SetValue(null, value);
	}

	public static void Load(string scene, params (string key, string value)[] prefs)
	{
		Launch();
		foreach ((string key, string value) in prefs)
			PlayerPrefs.SetString(key, value);
		Host.Load(scene);
		Host.Step();
	}

	/// <summary>Loads a level and plays it until the player stands at its first patrol point.</summary>
	public static void Play(string scene)
	{
		Load(scene);
		Until(() => GameController.showfirebtn, 12);
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	/// <summary>Takes every active object of those names out of play.</summary>
	public static void Hide(params string[] names)
	{
		foreach (string name in names)
			for (GameObject o; (o = Find(name)) != null;)
				o.SetActive(false);
	}

	public static bool Playing(string name, string clip) => Find(name).GetComponent<Animation>().IsPlaying(clip);

	/// <summary>Steps frames until the condition holds, for at most that many seconds.</summary>
	public static void Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++)
			Host.Step();
	}

	/// <summary>A tap on the fire area, at the bottom right of the screen.</summary>
	public static void Fire()
	{
		Host.TouchDown(1100, 80);
		Host.Step();
		Host.TouchUp();
		Host.Step();
	}

	/// <summary>
	/// Stands an enemy on the crosshair, 15 ahead of the camera, with its feet at that height: at 0
	/// the shot meets its head, half a unit up it meets its body.
	/// </summary>
	public static void Aim(GameObject enemy, float feet)
	{
		Transform eye = Camera.main.transform;
		Vector3 at = eye.position + eye.forward * 15;
		enemy.transform.position = new Vector3(at.x, feet, at.z);
	}

	/// <summary>Turns the player about y, as the rotate stick does, to face that object; steps a frame.</summary>
	public static void Face(GameObject target)
	{
		Transform player = Find("player").transform;
		Vector3 to = target.transform.position - player.position;
		player.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
		Host.Step();
	}

	/// <summary>The first thing of that kind and name that the last frame drew, or null.</summary>
	public static Rect? Drawn(string kind, string name) =>
		Host.Drawn.Where(d => d.kind == kind && d.name == name).Select(d => (Rect?)d.rect).FirstOrDefault();

	/// <summary>Clicks the middle of what the last frame drew under that name, then steps a frame.</summary>
	public static void Click(string kind, string name)
	{
		Rect r = Drawn(kind, name) ?? throw new Xunit.Sdk.XunitException($"no {kind} {name} on screen");
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
		Host.Step();
	}
}
