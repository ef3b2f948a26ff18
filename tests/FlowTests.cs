/*
 * Checks the wave flow kept by the enemys component on the Enemies object, and the player's patrol
 * and intro sequences. Remove destroys enemies through their CapsuleColliders, which these tests
 * use as the count of enemies left in a wave. Tests then read the wave arrays enemyCollection and
 * enemyCollectionsubpart, the static counters totalenemies and patrolPointIndex, and the move_car
 * and move_jeep intro components.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>
	/// Looked up on every use, since each Game.Load replaces the scene and with it the old
	/// component.
	/// </summary>
	static enemys Flow => Game.Find("Enemies").GetComponent<enemys>();

	static void Remove(GameObject wave, int count)
	{
		// Take removes at most count bodies, fewer if the wave has fewer. Object.Destroy only
		// takes effect at the end of the frame, so two frames are stepped before the wave logic is
		// checked.
		foreach (Component body in wave.GetComponentsInChildren(typeof(CapsuleCollider)).Take(count))
			Object.Destroy(body.gameObject);
		Host.Step(2);
	}

	[Fact]
	public void Waves_call_their_backup_and_a_cleared_wave_brings_the_next_4_seconds_later()
	{
		Game.Play("scene1");
		enemys flow = Flow;
		GameObject wave = flow.enemyCollection[0];
		Assert.Equal(10, enemys.totalenemies);
		Remove(wave, 1);
		// Losing one body is enough to call wave 0's backup group.
		Assert.True(flow.enemyCollectionsubpart[0].activeSelf);
		Remove(wave, 4);
		Assert.False(wave);
		Assert.True(GameController.LevelClearMessage);
		// The next wave appears between 3.9 and 4.1 seconds after the clear, and it takes the
		// clear message away as it arrives.
		Host.Wait(3.9f);
		Assert.False(flow.enemyCollection[1].activeSelf);
		Host.Wait(0.2f);
		Assert.True(flow.enemyCollection[1].activeSelf);
		Assert.False(GameController.LevelClearMessage);
		Assert.Equal(1, PatrolBehavior.patrolPointIndex);
		// Moving to patrol point 1 raises totalenemies from 10 to 13.
		Assert.Equal(13, enemys.totalenemies);
	}

	[Fact]
	public void Each_scene_calls_a_backup_at_its_own_threshold()
	{
		// threshold is the number of bodies left at which the backup is called. With 6 bodies and
		// threshold 3, removing 2 leaves 4 and no backup; removing one more leaves 3 and calls it.
		foreach ((string scene, int wave, int threshold) in new[] { ("scene1", 2, 3), ("scene2", 1, 2), ("scene3", 0, 2), ("scene3", 3, 4) })
		{
			Game.Load(scene);
			GameObject group = Flow.enemyCollection[wave];
			group.SetActive(true);
			int bodies = group.GetComponentsInChildren(typeof(CapsuleCollider)).Length;
			Remove(group, bodies - threshold - 1);
			Assert.False(Flow.enemyCollectionsubpart[wave].activeSelf);
			Remove(group, 1);
			Assert.True(Flow.enemyCollectionsubpart[wave].activeSelf);
		}
	}

	[Fact]
	public void Scene3_clears_a_wave_only_when_no_box_collider_is_left()
	{
		Game.Load("scene3");
		GameObject wave = Flow.enemyCollection[1], crate = new GameObject("crate");
		wave.SetActive(true);
		// Marks wave 1 as the active one, since the wave is switched on by hand rather than
		// reached through play.
		Flow.EnemyCollectionActive = 1;
		// In scene3 a BoxCollider under the wave keeps it from being cleared after every capsule
		// is gone.
		crate.AddComponent<BoxCollider>().transform.parent = wave.transform;
		Remove(wave, 10);
		Assert.True(wave);
		Object.Destroy(crate);
		Host.Step(2);
		Assert.False(wave);
	}

	[Fact]
	public void Scene4_brings_the_next_wave_after_1_second_and_its_backup_only_with_the_barrel()
	{
		foreach (string barrel in new[] { "False", "True" })
		{
			Game.Load("scene4", ("barrelGained", barrel));
			Flow.enemyCollection[4].SetActive(true);
			Host.Step();
			// The backup group enemies4b comes up only when barrelGained is True.
			Assert.Equal(barrel == "True", Flow.enemies4b.activeSelf);
		}
		// The last load was with the barrel; removing one body clears wave 0 here, and the next
		// wave follows within 0.9 to 1.1 seconds.
		Remove(Flow.enemyCollection[0], 1);
		Host.Wait(0.9f);
		Assert.False(Flow.enemyCollection[1].activeSelf);
		Host.Wait(0.2f);
		Assert.True(Flow.enemyCollection[1].activeSelf);
	}

	[Fact]
	public void Total_enemies_follows_each_scenes_patrol_point()
	{
		foreach ((string scene, int point, int total) in new[] { ("scene1", 2, 11), ("scene2", 1, 15), ("scene3", 1, 14), ("scene4", 13, 3) })
		{
			Game.Load(scene);
			PatrolBehavior.patrolPointIndex = point;
			Host.Step();
			Assert.Equal(total, enemys.totalenemies);
		}
	}

	[Fact]
	public void Patrol_walks_to_its_point_shows_the_fire_controls_and_moves_on_with_the_next_wave()
	{
		Game.Load("scene1");
		Transform player = Game.Find("player").transform;
		Host.Wait(0.5f);
		// Half a second in, the player is part way to the first point, with z between 2 and 3.
		Assert.InRange(player.position.z, 2, 3);
		Assert.Null(Game.Drawn("button", "6"));
		Host.Wait(0.7f);
		Assert.Equal(new Vector3(0, 0, 5), player.position);
		Assert.NotNull(Game.Drawn("button", "6"));
		Assert.NotNull(Game.Drawn("texture", "icon_aim_new"));
		Assert.NotNull(Game.Drawn("button", "4"));
		// At the point, the fire controls are drawn and the attack flags of all three enemy kinds
		// are set.
		Assert.True(StaticEnemyAI.startEnemyAttack && Rifle_GroundEnemy.startEnemyPlayerAttack && mechanimenemies.startEnemyPlayerAttack);
		// Raising enemyactivestatus sends the patrol on to the next point at z 10, and the flag is
		// cleared when it is used.
		enemys.enemyactivestatus = true;
		Host.Wait(1.1f);
		Assert.Equal(10, player.position.z, 3);
		Assert.False(enemys.enemyactivestatus);
	}

	[Fact]
	public void The_patrol_stays_at_its_last_point()
	{
		Game.Load("scene1");
		// At index 4, the last point at z 25, a raised flag is left set and the player does not
		// move.
		PatrolBehavior.patrolPointIndex = 4;
		Host.Wait(5);
		enemys.enemyactivestatus = true;
		Host.Wait(1);
		Assert.Equal(25, Game.Find("player").transform.position.z, 3);
		Assert.True(enemys.enemyactivestatus);
	}

	[Fact]
	public void Car_intro_drives_in_stops_at_pt1_and_hands_over_to_the_player()
	{
		Game.Load("scene2");
		GameObject car = Game.Find("car"), wheel = Game.Find("wheel");
		move_car intro = car.GetComponent<move_car>();
		Quaternion turned = wheel.transform.rotation;
		Host.Wait(0.5f);
		Assert.True(car.transform.position.x > -12);
		Assert.NotEqual(turned, wheel.transform.rotation);
		// The engine volume reaching 0 marks the car's stop.
		Game.Until(() => car.GetComponent<AudioSource>().volume == 0, 3);
		float stop = car.transform.position.x;
		// The player is switched on between 1.9 and 2.05 seconds after the stop.
		Host.Wait(1.9f);
		Assert.Equal(stop, car.transform.position.x);
		Assert.False(intro.player.activeSelf);
		Host.Wait(0.15f);
		Assert.True(intro.player.activeSelf);
		Host.Wait(0.5f);
		Assert.True(Game.Playing("player", "Reload_"));
		Assert.Contains("ReloadSound", Host.Sounds);
		Assert.False(intro.player.GetComponent<patrolBehavior_player2>().enabled);
		// Patrol and rotation limits come on four seconds after the reload, with the first wave
		// and the helicopter in the scene.
		Host.Wait(4);
		Assert.True(intro.player.GetComponent<patrolBehavior_player2>().enabled);
		Assert.True(intro.player.GetComponent<rotationlimit>().enabled);
		Assert.NotNull(Game.Find("Wave0"));
		Assert.NotNull(Game.Find("helicopter"));
		Assert.Equal(intro.cam1, Camera.main);
	}

	[Fact]
	public void Jeep_intro_drives_on_the_terrain_brakes_stops_with_dust_and_brings_the_player_down()
	{
		Game.Load("scene3");
		GameObject jeep = Game.Find("jeep");
		move_jeep intro = jeep.GetComponent<move_jeep>();
		Host.Wait(0.5f);
		Assert.True(jeep.transform.position.z > 0);
		Assert.Equal(2, jeep.transform.position.y);
		// The secondary view is up while the jeep brakes, and the next frame holds four dust
		// clones.
		Game.Until(() => customcamera2.SecondaryView, 3);
		Assert.Contains("brakeAudio", Host.Sounds);
		Host.Step();
		Assert.Equal(4, Host.Objects.Count(o => o.name == "PrefabDust(Clone)"));
		Assert.Equal(Game.Find("Secondary View").transform.position, Camera.main.transform.position);
		float stop = jeep.transform.position.z;
		Host.Wait(1.9f);
		Assert.Equal(stop, jeep.transform.position.z);
		Host.Wait(0.15f);
		Assert.True(intro.player.activeSelf);
		// The player is put down at the jeep's height of 2, and the camera returns from the
		// secondary view to (0, 8, 10).
		Assert.Equal(2, intro.player.transform.position.y);
		Assert.False(customcamera2.SecondaryView);
		Assert.Equal(new Vector3(0, 8, 10), Camera.main.transform.position);
		Assert.Null(Game.Find("Marine Trooper"));
		Host.Wait(0.5f);
		Assert.True(Game.Playing("player", "Reload_"));
		Host.Wait(4);
		Assert.Null(Game.Find("body"));
		Assert.True(intro.player.GetComponent<patrolbehavior_player3>().enabled);
		Assert.True(intro.player.GetComponent<rotationlimit>().enabled);
		Assert.NotNull(Game.Find("Wave0"));
		Assert.Equal(intro.cam2, Camera.main);
	}
}
