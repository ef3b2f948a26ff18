/*
 * Checks the in-level screens kept by GameController: pause, shop, health bar and game over,
 * score, best score and the sniper scope. Buttons are found by the names the last frame drew them
 * under and clicked through Game.Click, and the effects are read from Time.timeScale,
 * AudioListener.volume, PlayerPrefs, Host messages and what is drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void Pause_freezes_the_level_and_resumes_restarts_or_leaves_with_the_score_saved()
	{
		Game.Play("scene1");
		// Button 0 pauses: time stops, audio goes silent and the pause text is drawn; Escape
		// undoes all of it.
		Game.Click("button", "0");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.NotNull(Game.Drawn("texture", "PauseText"));
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Game.Drawn("texture", "PauseText"));
		Host.Key(KeyCode.Escape);
		GameController.score = 300;
		// Button 7 restarts with the score saved, so scene1 has now been loaded twice, once by the
		// test and once by the restart.
		Game.Click("button", "7");
		Assert.Equal(300, PlayerPrefs.GetInt("score"));
		Assert.Equal(2, Host.Messages.Count(m => m == "scene scene1"));
		Host.Step();
		Game.Click("button", "0");
		Game.Click("button", "2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Escape_in_a_level_closes_the_shop_first_and_does_nothing_after_game_over()
	{
		Game.Play("scene1");
		Game.Click("button", "12");
		// With the shop open, Escape only closes the shop and does not pause.
		Host.Key(KeyCode.Escape);
		Assert.False(GameController.showInAppScreen);
		Assert.False(GameController.isPause);
		// Health at 0 ends the game, after which Escape no longer pauses.
		GameController.MAX_HEALTH = 0;
		Host.Step();
		Host.Key(KeyCode.Escape);
		Assert.False(GameController.isPause);
	}

	[Fact]
	public void Health_and_game_over_enemy_hits_shrink_the_bar_and_the_panel_follows_death()
	{
		Game.Load("scene1");
		float full = Game.Drawn("texture", "health-bar_new_fill").Value.width;
		Host.Wait(2);
		Assert.True(GameController.MAX_HEALTH < 1000);
		Assert.True(Game.Drawn("texture", "health-bar_new_fill").Value.width < full);
		// 0.1 health leaves the next enemy hit fatal.
		GameController.MAX_HEALTH = 0.1f;
		Host.Step(2);
		Assert.True(Game.Playing("player", "Dead_HeadShot"));
		Host.Wait(1.6f);
		// The game-over panel shows up between 1.6 and 1.75 seconds after the death clip starts.
		Assert.Null(Game.Drawn("texture", "gameoverTex"));
		Host.Wait(0.15f);
		Assert.NotNull(Game.Drawn("texture", "gameoverTex"));
		Assert.Equal(6, PlayerPrefs.GetInt("ads"));
		Assert.NotNull(Game.Drawn("button", "3"));
		Assert.NotNull(Game.Drawn("button", "2"));
	}

	[Fact]
	public void Score_a_headshot_adds_100_and_the_score_carries_into_the_next_level()
	{
		Game.Play("scene1");
		Game.Aim(Game.Find("Enemy1a"), 0);
		Game.Fire();
		Assert.Equal(100, GameController.score);
		// A headshot is worth 100, and the score is drawn in two places.
		Assert.Equal(2, Host.Drawn.Count(d => d.kind == "label" && d.name == "100"));
		Game.Click("button", "0");
		Game.Click("button", "2");
		// bestScore1 is the key that scene2 reads for its best score.
		PlayerPrefs.SetInt("bestScore1", 700);
		Host.Load("scene2");
		Host.Step();
		Assert.NotNull(Game.Drawn("label", "100"));
		Assert.NotNull(Game.Drawn("label", "700"));
	}

	[Fact]
	public void Scene1_starts_the_best_score_at_0_and_scene2_to_4_read_their_own_key()
	{
		foreach ((string scene, int best) in new[] { ("scene1", 0), ("scene2", 1), ("scene3", 2), ("scene4", 3) })
		{
			Game.Launch();
			PlayerPrefs.SetInt("bestScore1", 1);
			PlayerPrefs.SetInt("bestScore1+2", 2);
			PlayerPrefs.SetInt("bestScore1+2+3", 3);
			// 9 is a value no key holds, so a pass shows the level overwrote bestScore when it
			// loaded.
			GameController.bestScore = 9;
			Host.Load(scene);
			Host.Step();
			Assert.Equal(best, GameController.bestScore);
		}
	}

	[Fact]
	public void Shop_freezes_and_mutes_the_level_until_Escape()
	{
		Game.Play("scene1");
		Game.Click("button", "12");
		Assert.NotNull(Game.Find("Barrel Button"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(GameController.showfirebtn);
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.True(GameController.showfirebtn);
	}

	[Fact]
	public void Sniper_scope_zooms_then_shows_the_overlay_and_its_exit_eases_back()
	{
		Game.Play("scene1");
		Game.Click("button", "4");
		Host.Wait(0.5f);
		// The zoom drops the field of view below 20 within half a second, and the overlay is drawn
		// only after about 0.8 seconds.
		Assert.True(Camera.main.fieldOfView < 20);
		Assert.Null(Game.Drawn("texture", "aimSniper"));
		Host.Wait(0.3f);
		Assert.NotNull(Game.Drawn("texture", "aimSniper"));
		// While scoped, the character and scope meshes are hidden so they don't cover the view.
		Assert.False(Game.Find("Marine_character").GetComponent<SkinnedMeshRenderer>().enabled);
		Assert.False(Game.Find("AK74M_Scope_LOD0").GetComponent<SkinnedMeshRenderer>().enabled);
		Game.Click("button", "4");
		Host.Step();
		Assert.True(Game.Find("Marine_character").GetComponent<SkinnedMeshRenderer>().enabled);
		Host.Wait(2);
		// Leaving the scope eases the field of view back to about 25 over two seconds.
		Assert.InRange(Camera.main.fieldOfView, 24.5f, 25.5f);
	}

	[Fact]
	public void Scene4_has_no_scope_button()
	{
		Game.Play("scene4");
		Assert.NotNull(Game.Drawn("button", "6"));
		Assert.Null(Game.Drawn("button", "4"));
	}
}
