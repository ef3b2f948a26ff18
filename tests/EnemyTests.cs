/*
 * Drives each kind of scene enemy through Game and Host, then checks it by position, animation
 * clip, Animator parameter and the drop in GameController.MAX_HEALTH, which these tests read as
 * the player's current health. Each test loads a scene fresh and hides the enemies that would add
 * their own movement or damage. It then advances time with Host.Wait, Host.Step or Game.Until
 * before it asserts. Health is sampled just before a time step, so each assert measures only the
 * damage dealt during that step.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void Rifle_ground_enemy_chases_then_stops_facing_the_player_and_fires_every_half_second()
	{
		Game.Load("scene1");
		// Hiding the other three keeps their movement and fire out of what is measured for
		// Enemy1a.
		Game.Hide("Enemy1b", "gunenemya", "Enemy3");
		GameObject enemy = Game.Find("Enemy1a");
		Vector3 start = enemy.transform.position;
		Host.Wait(0.5f);
		Assert.True(Game.Playing("Enemy1a", "Run"));
		// The chase runs toward lower z, so half a second of running must already have lowered z.
		Assert.True(enemy.transform.position.z < start.z);
		Host.Wait(2.5f);
		Vector3 stopped = enemy.transform.position, player = Game.Find("player").transform.position;
		// A dot product above 0.99 puts the enemy's forward within about 8 degrees of the
		// direction to the player, since arccos 0.99 is about 8.1 degrees.
		Assert.True(Vector3.Dot(enemy.transform.forward, (player - stopped).normalized) > 0.99f);
		float health = GameController.MAX_HEALTH;
		Host.Wait(2);
		Assert.Equal(stopped, enemy.transform.position);
		// At one shot per half second, 2 seconds give about four shots, and the range leaves slack
		// for where the first and last shots fall.
		Assert.InRange(health - GameController.MAX_HEALTH, 0.7f, 1.1f);
		// Pushing the enemy 10 back along z must make it chase again, so its z drops below where
		// it was put.
		enemy.transform.position = stopped + new Vector3(0, 0, 10);
		Host.Wait(0.5f);
		Assert.True(enemy.transform.position.z < stopped.z + 10);
	}

	[Fact]
	public void Static_enemies_and_static_soldiers_damage_the_player_every_frame_in_sight()
	{
		Game.Load("scene1");
		Game.Hide("Enemy1a", "Enemy1b", "Enemy3");
		Host.Wait(0.5f);
		Assert.Equal(1000, GameController.MAX_HEALTH);
		Host.Wait(1);
		float health = GameController.MAX_HEALTH;
		// 10 frames cost about 2 health, and at half time scale 20 frames cost the same 2, so the
		// damage follows game time rather than frame count.
		Host.Step(10);
		Assert.InRange(health - GameController.MAX_HEALTH, 1.95f, 2.05f);
		Time.timeScale = 0.5f;
		health = GameController.MAX_HEALTH;
		Host.Step(20);
		Assert.InRange(health - GameController.MAX_HEALTH, 1.95f, 2.05f);
		Game.Play("scene4");
		// gunenemyb is moved to a fixed spot in the player's sight before its damage is measured.
		Game.Find("gunenemyb").transform.position = new Vector3(3, 0, 8);
		Host.Step();
		health = GameController.MAX_HEALTH;
		Host.Step(10);
		// This enemy costs about 6 per 10 frames, three times the static rate measured in scene1.
		Assert.InRange(health - GameController.MAX_HEALTH, 5.95f, 6.05f);
		Assert.True(Game.Playing("gunenemyb", "Fire"));
		Time.timeScale = 0.5f;
		health = GameController.MAX_HEALTH;
		Host.Step(20);
		Assert.InRange(health - GameController.MAX_HEALTH, 5.95f, 6.05f);
		Time.timeScale = 1;
		// enemyCollection[4] is the fifth wave; it is inactive until switched on here, and its
		// static soldier is found below it.
		GameObject wave4 = Game.Find("Enemies").GetComponent<enemys>().enemyCollection[4];
		wave4.SetActive(true);
		GameObject second = wave4.GetComponentInChildren<soldierStaticAI>().gameObject;
		Host.Step();
		// Once the first gun enemy dies, the second soldier is placed in sight and must take up
		// firing on the very next frame.
		Game.Find("gunenemyb").SendMessage("death");
		second.transform.position = new Vector3(-3, 0, 8);
		Host.Step();
		Assert.True(second.GetComponent<Animation>().IsPlaying("Fire"));
	}

	[Fact]
	public void Parachute_detach_unhooks_the_enemys_parachute_and_lets_it_fall()
	{
		Game.Load("scene3");
		Game.Until(() => Game.Find("Parachute") != null, 10);
		GameObject chute = Game.Find("Parachute"), hill = chute.transform.parent.gameObject;
		// parachuteDetach is sent to the chute's parent, the enemy carrying it, not to the chute
		// itself.
		hill.SendMessage("parachuteDetach");
		Assert.Null(chute.transform.parent);
		Assert.NotNull(chute.GetComponent<Rigidbody>());
		Assert.True(hill.GetComponent<Animation>().IsPlaying("Butt_kick"));
	}

	[Fact]
	public void Soldier_walks_to_the_player_attacks_in_range_and_death_removes_it()
	{
		Game.Load("scene2");
		Game.Until(() => Game.Find("Soldier") != null, 10);
		Game.Hide("Enemy1a", "Enemy1b", "gunenemyb", "enemy");
		GameObject soldier = Game.Find("Soldier");
		Vector3 start = soldier.transform.position;
		Host.Wait(0.5f);
		Assert.True(soldier.transform.position.z < start.z);
		// Damage is only sampled once the soldier's Fire clip is playing, so the walk toward the
		// player adds nothing to it.
		Game.Until(() => Game.Playing("Soldier", "Fire"), 5);
		float health = GameController.MAX_HEALTH;
		Host.Step(10);
		Assert.InRange(health - GameController.MAX_HEALTH, 3.95f, 4.05f);
		soldier.SendMessage("death");
		Assert.True(Game.Playing("Soldier", "Die"));
		health = GameController.MAX_HEALTH;
		Host.Step(10);
		Assert.InRange(health - GameController.MAX_HEALTH, 1.95f, 2.05f);
		Host.Wait(5.1f);
		// A destroyed UnityEngine.Object compares as false, so this checks the soldier was removed
		// a little over 5 seconds after its death.
		Assert.False(soldier);
	}

	[Fact]
	public void Mecanim_enemy_sets_PlayerStatus_while_chasing_and_attacking_and_fires_every_half_second()
	{
		Game.Load("scene2");
		Game.Until(() => Game.Find("enemy") != null, 10);
		Game.Hide("Enemy1a", "Enemy1b", "Soldier");
		// Turning off this static enemy's AI keeps its damage out of the Mecanim enemy's count.
		Game.Find("gunenemyb").GetComponent<StaticEnemyAI>().enabled = false;
		Animator animator = Game.Find("enemy").GetComponent<Animator>();
		Host.Step();
		Assert.Equal(0, animator.GetInteger("PlayerStatus"));
		Game.Until(() => animator.GetInteger("PlayerStatus") == 2, 5);
		float health = GameController.MAX_HEALTH;
		Host.Wait(2.1f);
		Assert.Equal(2, animator.GetInteger("PlayerStatus"));
		// 2.1 seconds at one shot per half second make four shots, so a drop of 0.75 to 0.85 is
		// about 0.2 a shot.
		Assert.InRange(health - GameController.MAX_HEALTH, 0.75f, 0.85f);
		// Moving the enemy 40 along -x takes it out of attack, so no health is lost for a second,
		// until PlayerStatus returns to 2 and the shots resume.
		animator.transform.position += new Vector3(-40, 0, 0);
		health = GameController.MAX_HEALTH;
		Host.Wait(1);
		Assert.Equal(health, GameController.MAX_HEALTH);
		Game.Until(() => animator.GetInteger("PlayerStatus") == 2, 5);
		Host.Wait(1);
		Assert.True(GameController.MAX_HEALTH < health);
	}

	[Fact]
	public void Parachute_landing_reloads_freezes_the_enemy_and_drops_its_chute()
	{
		Game.Load("scene3");
		Game.Until(() => Game.Find("Parachute") != null, 10);
		GameObject chute = Game.Find("Parachute"), hill = chute.transform.parent.gameObject;
		Host.Step();
		// On the first frame after the chute appears, the carrying enemy is already reloading and
		// its Rigidbody is fully frozen.
		Assert.True(hill.GetComponent<Animation>().IsPlaying("Reload_standing"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, hill.GetComponent<Rigidbody>().constraints);
		Host.Wait(1.05f);
		// About a second after landing the chute is unparented and given a Rigidbody and an
		// enabled collider, so it falls on its own; 0.75 seconds later it is destroyed.
		Assert.Null(chute.transform.parent);
		Assert.NotNull(chute.GetComponent<Rigidbody>());
		Assert.True(chute.GetComponent<Collider>().enabled);
		Host.Wait(0.75f);
		Assert.False(chute);
	}

	[Fact]
	public void Wall_hidden_enemies_are_switched_back_on_every_5_seconds()
	{
		Game.Load("scene1");
		wallhiddenenemies hidden = Game.Find("WallHiddenEnemies").GetComponent<wallhiddenenemies>();
		Host.Wait(4.9f);
		// The component starts disabled and is switched on between 4.9 and 5.1 seconds; turning it
		// off again shows that the switch repeats every 5 seconds.
		Assert.False(hidden.enabled);
		Host.Wait(0.2f);
		Assert.True(hidden.enabled);
		hidden.enabled = false;
		Host.Wait(5);
		Assert.True(hidden.enabled);
	}
}
