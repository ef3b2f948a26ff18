/*
 * Checks that the splash scene switches to MainMenu after six seconds, and that running the entry
 * point with scripted console commands reaches MainMenu and draws its level-picker background.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void Splash_loads_MainMenu_six_seconds_after_it_starts()
	{
		Game.Load("splash");
		Host.Wait(5.9f);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Wait(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void The_start_reaches_MainMenu_and_its_level_picker()
	{
		Game.Launch();
		TextReader input = Console.In;
		TextWriter output = Console.Out;
		var printed = new StringWriter();
		// The script waits past the splash, clicks, then asks for the screen output that the
		// assertions search.
		Console.SetIn(new StringReader("wait 6.1\nclick 1000 470\nscreen\n"));
		Console.SetOut(printed);
		try
		{
			typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
		}
		finally
		{
			// The console streams and Host.Said are restored even if the entry point throws.
			Console.SetIn(input);
			Console.SetOut(output);
			Host.Said = null;
		}
		Assert.Contains("scene MainMenu", printed.ToString());
		Assert.Contains("texture levelBg 0 0 1280 720", printed.ToString());
	}
}
