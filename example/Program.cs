using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: plays the game's scenes as Unity would, from commands typed on standard input.
Scenes.Register();
Host.Said = Console.WriteLine;
Host.PrefsFile("playerprefs.txt");
Host.Load(args.Length > 0 ? args[0] : "splash");
string line;
while (!Host.Messages.Contains("quit") && (line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
	switch (word.FirstOrDefault())
	{
		case "wait":
			Host.Wait(Number(1));
			break;
		case "click":
			Host.Click(Number(1), Number(2));
			Host.Step();
			break;
		case "key":
			Host.Key(Enum.Parse<KeyCode>(word[1]));
			break;
		case "touch":
			Host.TouchDown(Number(1), Number(2));
			Host.Wait(Number(3));
			Host.TouchUp();
			Host.Step();
			break;
		case "screen":
			foreach ((string kind, string name, Rect r) in Host.Drawn)
				Console.WriteLine($"{kind} {name.Replace("\n", "\\n")} {(int)r.x} {(int)r.y} {(int)r.width} {(int)r.height}");
			break;
		case "objects":
			foreach (GameObject o in Host.Objects)
				Console.WriteLine($"{o.name} {o.tag} {o.transform.position} {string.Join(" ", Host.Playing(o))}".TrimEnd());
			break;
		case null:
			break;
		default:
			Console.Error.WriteLine("unknown command: " + line);
			break;
	}
}
PlayerPrefs.Save();
