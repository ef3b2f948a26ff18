/*
 * Checks the main menu and the SoundOn setting that every scene reads at load. Menu buttons are
 * clicked by their drawn names, and results are read from drawn textures, PlayerPrefs, the
 * AudioListener, Host messages and the loaded level name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Sound_setting_flips_and_saves_SoundOn_and_levels_start_from_it()
	{
		// Prefs are written to a temporary file, so the saved form of SoundOn can be read back
		// line by line.
		string file = Path.GetTempFileName();
		Game.Launch();
		Host.PrefsFile(file);
		Host.Load("MainMenu");
		Host.Step();
		Assert.Equal(1, AudioListener.volume);
		Game.Click("button", "4");
		Host.Step();
		// Each saved pref is one tab-separated line of type, key and value.
		Assert.Contains("string\tSoundOn\tFalse", File.ReadAllLines(file));
		Assert.Equal(0, AudioListener.volume);
		// Turning sound off also removes the AudioListener object, and button 5 brings it back.
		Assert.Null(Game.Find("AudioListener"));
		Game.Click("button", "5");
		Host.Step();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.NotNull(Game.Find("AudioListener"));
		PlayerPrefs.SetString("SoundOn", "False");
		Host.Load("scene1");
		Host.Step();
		Assert.Equal(0, AudioListener.volume);
		File.Delete(file);
	}

	[Fact]
	public void SoundOn_other_than_True_or_False_becomes_True_with_sound()
	{
		foreach (string scene in new[] { "MainMenu", "scene1", "scene2" })
		{
			Game.Load(scene, ("SoundOn", "False"));
			Assert.Equal(0, AudioListener.volume);
			// Any other stored value, such as on, is rewritten as True on the next load and sound
			// comes on.
			PlayerPrefs.SetString("SoundOn", "on");
			Host.Load(scene);
			Host.Step();
			Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
			Assert.Equal(1, AudioListener.volume);
		}
	}

	[Fact]
	public void Level_picker_opens_closes_and_loads_level_1()
	{
		Game.Load("MainMenu");
		Game.Click("button", "1");
		Assert.NotNull(Game.Drawn("texture", "levelBg"));
		// Button 13 closes the picker, and button 12 loads level 1.
		Game.Click("button", "13");
		Host.Step();
		Assert.Null(Game.Drawn("texture", "levelBg"));
		Game.Click("button", "1");
		Game.Click("button", "12");
		Assert.Equal(4, PlayerPrefs.GetInt("ads"));
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void A_level_is_locked_unless_the_one_before_is_clear_as_exactly_True()
	{
		// Lowercase true does not count, so level 2 stays locked: its texture is drawn in place of
		// button 16. Level2Clear True unlocks level 3, whose button 18 loads scene3, while level 4
		// stays locked.
		Game.Load("MainMenu", ("Level1Clear", "true"), ("Level2Clear", "True"));
		Game.Click("button", "1");
		Assert.NotNull(Game.Drawn("texture", "level2"));
		Assert.Null(Game.Drawn("button", "16"));
		Assert.Null(Game.Drawn("texture", "level3"));
		Assert.NotNull(Game.Drawn("texture", "level4"));
		Game.Click("button", "18");
		Assert.Equal(4, PlayerPrefs.GetInt("ads"));
		Assert.Equal("scene3", Application.loadedLevelName);
	}

	[Fact]
	public void Help_screen_opens_and_a_tap_anywhere_closes_it()
	{
		Game.Load("MainMenu");
		Game.Click("button", "14");
		Assert.NotNull(Game.Drawn("texture", "helpScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
		// The tap at (900, 600) is away from any menu button, and the help screen still closes.
		Host.Click(900, 600);
		Host.Step(2);
		Assert.Null(Game.Drawn("texture", "helpScreen"));
		Assert.Equal(2, PlayerPrefs.GetInt("ads"));
	}

	[Fact]
	public void Quit_dialog_opens_on_Escape_No_closes_it_and_Yes_quits()
	{
		Game.Load("MainMenu");
		Host.Key(KeyCode.Escape);
		Assert.NotNull(Game.Drawn("texture", "DialogueQuit"));
		// Button 9 is No and closes the dialog; button 8 is Yes and sends the quit message.
		Game.Click("button", "9");
		Host.Step();
		Assert.Null(Game.Drawn("texture", "DialogueQuit"));
		Host.Key(KeyCode.Escape);
		Game.Click("button", "8");
		Assert.Contains("quit", Host.Messages);
	}

	[Fact]
	public void Escape_backs_out_of_the_picker_then_help_before_the_quit_dialog()
	{
		Game.Load("MainMenu");
		Game.Click("button", "1");
		Game.Click("button", "14");
		// Each Escape closes only the topmost screen: the picker first, then help, and only the
		// third Escape opens the quit dialog.
		Host.Key(KeyCode.Escape);
		Assert.Null(Game.Drawn("texture", "levelBg"));
		Assert.NotNull(Game.Drawn("texture", "helpScreen"));
		Host.Key(KeyCode.Escape);
		Assert.Null(Game.Drawn("texture", "helpScreen"));
		Assert.Null(Game.Drawn("texture", "DialogueQuit"));
		Host.Key(KeyCode.Escape);
		Assert.NotNull(Game.Drawn("texture", "DialogueQuit"));
	}

	[Fact]
	public void More_games_opens_the_store_page()
	{
		Game.Load("MainMenu");
		Game.Click("button", "6");
		// Button 6 sends a url message for the store's developer page.
		Assert.StartsWith("url https://play.google.com/store/apps/developer?id=", Host.Messages.Last());
	}
}
