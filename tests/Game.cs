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

	public static GameObject Find(string name) => GameObject.Find(name);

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
