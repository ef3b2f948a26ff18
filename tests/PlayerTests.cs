/*
 * Checks player movement, turning, falling, reloading and end-of-game lockout, as well as the
 * arrow-key path on one platform, the intro camera easing onto the car, the headshot popup and the
 * turn limit. Each test starts its own scene, drives it with simulated touches, keys and waits,
 * and then asserts on positions, angles, colors or playing animations.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// Presses at screen point (x, y), holds for the given seconds, releases, then advances one
	/// frame before the caller asserts.
	/// </summary>
	static void Touch(float x, float y, float seconds)
	{
		Host.TouchDown(x, y);
		Host.Wait(seconds);
		Host.TouchUp();
		Host.Step();
	}

	[Fact]
	public void Player_control_moves_falls_and_turns_with_the_sticks_but_not_while_reloading()
	{
		Game.Play("scene1");
		Transform player = Game.Find("player").transform;
		// A one-second hold at the left point should move the player about 6 units along z.
		Touch(150, 290, 1);
		Assert.InRange(player.position.z, 5.9f, 6.1f);
		Touch(990, 150, 1);
		Assert.InRange(player.eulerAngles.y, 44, 48);
		// Lifted 3 units, the player must be back at y 0 within half a second.
		player.position += new Vector3(0, 3, 0);
		Host.Wait(0.5f);
		Assert.Equal(0, player.position.y);
		Host.Key(KeyCode.R);
		// After R, the same touch must leave this position unchanged.
		Vector3 at = player.position;
		Touch(150, 290, 0.5f);
		Assert.Equal(at, player.position);
		Host.Wait(1);
		player.gameObject.SendMessage("RunForward");
		// Both animations must play; RunLeft changes only the aim one.
		Assert.True(Game.Playing("player", "Run_forward") && Game.Playing("player", "Aim_run_forward"));
		player.gameObject.SendMessage("RunLeft");
		Assert.True(Game.Playing("player", "Run_forward") && Game.Playing("player", "Aim_run_left"));
		// After OnEndGame, touches no longer move the player and the move joystick is disabled.
		player.gameObject.SendMessage("OnEndGame");
		Touch(150, 290, 0.5f);
		Assert.Equal(at, player.position);
		Assert.False(Game.Find("Move Joystick").GetComponent<Joystick>().enabled);
	}

	[Fact]
	public void Arrow_keys_move_the_player_only_under_the_Windows_editor()
	{
		Game.Play("scene1");
		Transform player = Game.Find("player").transform;
		// The held arrow key leaves z at 5 until the platform reads as the Windows editor; one
		// more second then adds about one unit.
		Host.Hold(KeyCode.UpArrow, true);
		Host.Wait(1);
		Assert.Equal(5, player.position.z, 3);
		Host.SetPlatform(RuntimePlatform.WindowsEditor);
		Host.Wait(1);
		Assert.InRange(player.position.z, 5.9f, 6.1f);
	}

	[Fact]
	public void Camera_follow_eases_the_intro_camera_onto_the_car_in_x_and_y()
	{
		Game.Load("scene2");
		Transform camera = Camera.main.transform, car = Game.Find("car").transform;
		Host.Wait(0.3f);
		Assert.InRange(camera.position.y, 0.3f, 2.7f);
		Host.Wait(0.7f);
		Assert.InRange(car.position.x - camera.position.x, 1, 1.5f);
		Host.Wait(2);
		Assert.Equal(car.position.x, camera.position.x, 1);
		Assert.Equal(0, camera.position.y, 1);
		Assert.Equal(-50, camera.position.z, 3);
	}

	[Fact]
	public void Headshot_popup_rises_and_fades_each_frame_and_is_gone_after_2_seconds()
	{
		Game.Play("scene1");
		Game.Aim(Game.Find("Enemy1a"), 0);
		Game.Fire();
		GameObject popup = Game.Find("Headshot Popup(Clone)");
		float y = popup.transform.position.y, alpha = popup.GetComponent<Renderer>().material.color.a;
		// Ten frames must raise the popup by 0.2 and lower its alpha by 0.2, so 0.02 each frame.
		Host.Step(10);
		Assert.Equal(y + 0.2f, popup.transform.position.y, 3);
		Assert.Equal(alpha - 0.2f, popup.GetComponent<Renderer>().material.color.a, 3);
		Host.Wait(2);
		// A destroyed Unity object compares as false.
		Assert.False(popup);
	}

	[Fact]
	public void Rotation_limit_keeps_the_turn_within_60_degrees_of_the_start()
	{
		Game.Play("scene2");
		Transform player = Game.Find("player").transform;
		// Three seconds of turning right is clamped at 60 degrees, and turning left is clamped at
		// 300, which is -60.
		Touch(990, 150, 3);
		Assert.Equal(60, player.eulerAngles.y, 1);
		Touch(710, 150, 4);
		Assert.Equal(300, player.eulerAngles.y, 1);
	}
}
