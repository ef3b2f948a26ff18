/*
 * Checks shooting from the player's side: rounds in firebutton.ammo, reloads, hits on enemies,
 * surfaces and the helicopter, the launcher rocket and the hand grenade. Most tests start with
 * Game.Play, so the player already stands at the first patrol point with the fire controls up.
 * Targets are then placed with Game.Aim or faced with Game.Face before Game.Fire taps the fire
 * area. Results are read from animation clips, sounds recorded by Host, spawned clone names,
 * static counters such as enemys.enemycount and GameController.score, and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class FireTests
{
	[Fact]
	public void Fire_spends_a_round_a_tap_repeats_while_held_and_R_reloads()
	{
		Game.Load("scene1");
		// A tap straight after loading spends nothing; the same tap 1.2 seconds later spends one
		// round.
		Game.Fire();
		Assert.Equal(50, firebutton.ammo);
		Host.Wait(1.2f);
		Game.Fire();
		Assert.Equal(49, firebutton.ammo);
		Assert.Contains("FireSound", Host.Sounds);
		Assert.True(Game.Playing("player", "Standing_Fire_One_Shot"));
		// Holding the fire area for one second takes ammo from 49 down to 43 to 45, so 4 to 6
		// rounds, about one every fifth of a second.
		Host.TouchDown(1100, 80);
		Host.Wait(1);
		Host.TouchUp();
		Host.Step();
		Assert.InRange(firebutton.ammo, 43, 45);
		Host.Key(KeyCode.R);
		Assert.Equal(50, firebutton.ammo);
		Assert.True(Game.Playing("player", "Reload_"));
	}

	[Fact]
	public void A_shot_during_a_reload_or_with_no_rounds_left_does_nothing()
	{
		Game.Play("scene1");
		Game.Aim(Game.Find("Enemy1a"), 0);
		Host.Key(KeyCode.R);
		// This tap lands during the reload that R started, so no round is spent.
		Game.Fire();
		Assert.Equal(50, firebutton.ammo);
		Host.Wait(1.5f);
		// With no rounds left, a shot neither goes below zero nor scores, even though Enemy1a
		// still stands with its head on the crosshair.
		firebutton.ammo = 0;
		Game.Fire();
		Assert.Equal(0, firebutton.ammo);
		Assert.Equal(0, GameController.score);
	}

	[Fact]
	public void Left_Ctrl_fires_only_under_the_Windows_editor()
	{
		Game.Play("scene1");
		// On the default platform Left Ctrl spends nothing; once the platform is the Windows
		// editor a press spends one round.
		Host.Key(KeyCode.LeftControl);
		Assert.Equal(50, firebutton.ammo);
		Host.SetPlatform(RuntimePlatform.WindowsEditor);
		Host.Key(KeyCode.LeftControl);
		Assert.Equal(49, firebutton.ammo);
		Host.Hold(KeyCode.LeftControl, true);
		Host.Wait(1);
		// Held for one second it spends 4 or 5 more rounds, the same rate as holding the touch.
		Assert.InRange(firebutton.ammo, 44, 45);
	}

	[Fact]
	public void Hits_two_body_hits_kill_a_rifle_enemy_which_is_counted_and_removed()
	{
		Game.Play("scene1");
		GameObject enemy = Game.Find("Enemy3");
		Game.Face(enemy);
		Game.Fire();
		// One body hit is not enough; the death clip starts only on the second.
		Assert.False(Game.Playing("Enemy3", "Daying_on_back"));
		Game.Fire();
		Assert.True(Game.Playing("Enemy3", "Daying_on_back"));
		Assert.Contains("playerhitenemy", Host.Sounds);
		Host.Wait(0.5f);
		// Half a second after the kill the enemy is counted, and it is gone 1.2 seconds after the
		// kill.
		Assert.Equal(1, enemys.enemycount);
		Host.Wait(0.7f);
		Assert.False(enemy);
	}

	[Fact]
	public void Each_enemy_needs_its_own_two_hits_and_kills_close_together_all_count()
	{
		Game.Play("scene1");
		// The two enemies take turns, so each gets its second hit only on the third and fourth
		// shots; the check above each shot shows gunenemya still alive after three.
		foreach (string name in new[] { "Enemy3", "gunenemya", "Enemy3", "gunenemya" })
		{
			Assert.False(Game.Playing("gunenemya", "MG_Die_on_back"));
			Game.Face(Game.Find(name));
			Game.Fire();
		}
		Assert.True(Game.Playing("Enemy3", "Daying_on_back"));
		Assert.True(Game.Playing("gunenemya", "MG_Die_on_back"));
		Host.Wait(0.6f);
		// Both kills count, though they came only a few frames apart.
		Assert.Equal(2, enemys.enemycount);
	}

	[Fact]
	public void A_killed_soldier_takes_no_more_hits_and_counts_once()
	{
		Game.Play("scene2");
		GameObject soldier = GameObject.FindGameObjectsWithTag("soldier2")[0];
		Game.Aim(soldier, 0.5f);
		Game.Fire();
		Game.Fire();
		Assert.True(soldier.GetComponent<Animation>().IsPlaying("Die"));
		// Two more hits after Die has started must not count the soldier a second time.
		Game.Fire();
		Game.Fire();
		Host.Wait(1);
		Assert.Equal(1, enemys.enemycount);
	}

	[Fact]
	public void A_headshot_kills_the_enemy_six_levels_above_the_head()
	{
		Game.Play("scene1");
		// With feet at 0 the shot meets the head, which kills at once; two headshots at 100 each
		// make the score 200.
		foreach ((string name, string clip) in new[] { ("Enemy1b", "Daying_on_back"), ("gunenemya", "MG_Die_on_back") })
		{
			GameObject enemy = Game.Find(name);
			Game.Aim(enemy, 0);
			Game.Fire();
			Assert.True(Game.Playing(name, clip));
			Host.Wait(1.2f);
			Assert.False(enemy);
		}
		Assert.Equal(200, GameController.score);
	}

	[Fact]
	public void A_tower_enemy_dies_from_one_hit_uncounted_and_scene4_plays_on_past_it()
	{
		Game.Play("scene4");
		foreach (string name in new[] { "gunenemyb", "Enemy1a", "gunenemya", "tower enemy" })
		{
			Game.Face(Game.Find(name));
			Game.Fire();
			// Four seconds between shots gives each cleared wave time to bring the next one into
			// view.
			Host.Wait(4);
		}
		Assert.Null(Game.Find("tower enemy"));
		// The tower enemy dies but is not counted, so only the other three add to enemycount, and
		// the patrol has still moved on to point 4.
		Assert.Equal(3, enemys.enemycount);
		Assert.Equal(4, PatrolBehavior.patrolPointIndex);
	}

	[Fact]
	public void The_helicopter_explodes_on_each_hit_and_goes_on_the_second()
	{
		Game.Play("scene1");
		GameObject heli = Game.Find("helicopter");
		Game.Face(heli);
		Game.Fire();
		// The first hit spawns the explosion and its sound but leaves the helicopter; the second
		// hit removes it.
		Assert.NotNull(Game.Find("explosionHeli(Clone)"));
		Assert.Contains("explosionSound", Host.Sounds);
		Assert.True(heli);
		Game.Fire();
		Assert.False(heli);
	}

	[Fact]
	public void A_surface_hit_makes_the_effect_and_sound_of_its_tag()
	{
		Game.Play("scene1");
		// Each entry pairs a tag with the effect clone and the sound that a hit on it must make;
		// concrete and sandbags share the stone effect.
		foreach ((string tag, string effect, string sound) in new[] {
			("boxes", "prefabwood", "bullethitboxSound"), ("concrete", "prefabConcrete", "bullethitstoneSound"),
			("sandbags", "prefabConcrete", "bullethitstoneSound"), ("metal", "prefabMetal", "bullethitmetalSound") })
		{
			GameObject surface = Game.Find(tag);
			Game.Aim(surface, 0);
			Host.Sounds.Clear();
			Game.Fire();
			Assert.NotNull(Game.Find(effect + "(Clone)"));
			Assert.Contains(sound, Host.Sounds);
			// Moving the surface far aside keeps it from catching the next surface's shot.
			surface.transform.position = new Vector3(30, 0, 0);
			Host.Wait(0.6f);
		}
		// Pitching the camera 30 degrees down sends the shot into the ground, which makes the dust
		// effect.
		Camera.main.transform.rotation = Quaternion.Euler(30, 0, 0);
		Game.Fire();
		Assert.NotNull(Game.Find("prefabdust(Clone)"));
	}

	[Fact]
	public void Ammo_refill_button_gives_50_rounds_and_counts_saved_magazines()
	{
		Game.Launch();
		// Set after Launch and before loading, so the level reads 3 saved magazines when it
		// starts.
		PlayerPrefs.SetInt("magazines", 3);
		Host.Load("scene1");
		Host.Wait(1.2f);
		// While rounds remain, the refill button 19 is not drawn; it appears once ammo is 0 and a
		// frame has passed.
		Assert.Null(Game.Drawn("button", "19"));
		Assert.Equal("False", PlayerPrefs.GetString("FreemagazinessGained"));
		firebutton.ammo = 0;
		Host.Step();
		Game.Click("button", "19");
		Assert.Equal(50, firebutton.ammo);
		// One refill takes ammo back to 50 and raises the saved magazine count from 3 to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("magazines"));
		Assert.True(Game.Playing("player", "Reload_"));
		Host.Step();
		Assert.Equal("True", PlayerPrefs.GetString("FreeGrenadesGained"));
		PlayerPrefs.SetString("grenadePurchased", "True");
		Host.Step();
		Assert.NotNull(Game.Drawn("label", "0/3"));
	}

	[Fact]
	public void Launcher_shot_sends_the_rocket_to_the_aimed_point_and_its_blast_kills_near_enemies()
	{
		Game.Play("scene1");
		// grenadeTaken turns the next shot into a rocket, and firing clears the flag.
		firebutton.grenadeTaken = true;
		Game.Aim(Game.Find("gunenemya"), 0.5f);
		Game.Fire();
		Assert.NotNull(Game.Find("Rocket(Clone)"));
		Assert.False(firebutton.grenadeTaken);
		Game.Until(() => Game.Find("prefebexplosion(Clone)") != null, 2);
		Assert.True(Game.Playing("gunenemya", "MG_Die_on_back"));
		// Enemy3 stands outside the blast and must survive it.
		Assert.False(Game.Playing("Enemy3", "Daying_on_back"));
		Host.Wait(4.1f);
		Assert.Null(Game.Find("Rocket(Clone)"));
	}

	[Fact]
	public void Each_rocket_explodes_once_at_its_first_contact_and_removes_itself()
	{
		Game.Play("scene1");
		Vector3 muzzle = Game.Find("Muzzle").transform.position;
		// gunenemya just below and ahead of the muzzle is the rocket's first contact, and the
		// boxes further on must not set off a second explosion.
		Game.Find("gunenemya").transform.position = muzzle + new Vector3(0, -1, 0.5f);
		Game.Find("boxes").transform.position = muzzle + new Vector3(0, -1.5f, 3);
		firebutton.grenadeTaken = true;
		Game.Fire();
		Host.Wait(0.5f);
		Assert.True(Game.Playing("gunenemya", "MG_Die_on_back"));
		Assert.Single(Host.Objects, o => o.name == "prefebexplosion(Clone)");
		Host.Wait(4);
		foreach (string name in new[] { "helicopter", "concrete" })
		{
			Game.Face(Game.Find(name));
			firebutton.grenadeTaken = true;
			Game.Fire();
		}
		// Rockets fired at the helicopter and the concrete must also have removed themselves 6
		// seconds later.
		Host.Wait(6);
		Assert.Null(Game.Find("Rocket(Clone)"));
	}

	[Fact]
	public void The_blast_reaches_25_in_scene3_and_10_elsewhere()
	{
		// The other enemy is moved by (12, 0, -9), 15 from the target since sqrt(144 + 81) is 15;
		// that is beyond a 10 blast and inside a 25 blast, so it dies only in scene3, where the
		// ground is 2 up.
		foreach ((string scene, float ground, bool reached) in new[] { ("scene1", 0f, false), ("scene3", 2f, true) })
		{
			Game.Play(scene);
			firebutton.grenadeTaken = true;
			GameObject target = Game.Find("Enemy1a"), other = Game.Find("Enemy1b");
			Game.Aim(target, ground + 0.5f);
			other.transform.position = target.transform.position + new Vector3(12, 0, -9);
			Game.Fire();
			Game.Until(() => Game.Find("prefebexplosion(Clone)") != null, 2);
			Assert.Equal(reached, Game.Playing("Enemy1b", "Daying_on_back"));
		}
	}

	[Fact]
	public void Hand_grenade_turns_the_player_throws_and_its_blast_kills_rifle_then_gun_enemies()
	{
		Game.Play("scene1");
		// Forcing showGrenadeBtn draws the grenade button, and clicking it turns the player to a
		// yaw of about 302.2 degrees.
		throwgranadenew.showGrenadeBtn = true;
		Host.Step();
		Game.Click("button", "hidebutton");
		Assert.InRange(Game.Find("player").transform.eulerAngles.y, 302f, 302.4f);
		Assert.True(Game.Playing("player", "Grenade_throw"));
		Host.Wait(1.4f);
		Assert.Null(Game.Find("Grenade 1(Clone)"));
		Game.Until(() => Game.Find("explosion(Clone)") != null, 3);
		Assert.Contains("grenadeSound", Host.Sounds);
		Host.Wait(1.05f);
		// About a second after the blast the rifle enemies are dying, while the gun enemy starts
		// its death clip half a second later.
		Assert.True(destroyGranadenew.moveEnemyForward);
		Assert.True(Game.Playing("Enemy1a", "Daying_on_belt"));
		Assert.True(Game.Playing("Enemy3", "Daying_on_back"));
		Assert.False(Game.Playing("gunenemya", "MG_Die_on_back"));
		Host.Wait(0.5f);
		Assert.True(Game.Playing("gunenemya", "MG_Die_on_back"));
	}
}
