/*
 * Moves a CharacterController relative to its own facing, from keyboard axes in the editor and
 * Windows Store players or from a move joystick elsewhere, and yaws it with a rotate joystick
 * while grounded. Start caches the transform and controller that Update needs and assigns
 * animation layers on the Animation of the object named "player". Update skips all movement while
 * that Animation plays the reload clip. The Run methods cross-fade a body run clip and an aim clip
 * on the same Animation, and OnEndGame stops input and updates.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl : MonoBehaviour
{
    public Joystick moveJoystick;
    public Joystick rotateJoystick;
    public float forwardSpeed = 4f;
    public float backwardSpeed = 1f;
    public float sidestepSpeed = 1f;
    public float jumpSpeed = 8f;
    public float inAirMultiplier = 0.25f;
    /// <summary>
    /// x is degrees of yaw per second at full joystick deflection: at 0.5 deflection and 60 fps,
    /// 0.5 × 50 / 60 turns about 0.42 degrees per frame.
    /// </summary>
    public Vector2 rotationSpeed = new Vector2(50f, 25f);
    private Transform thisTransform;
    private CharacterController character;
    private Vector3 cameraVelocity;
    /// <summary>
    /// Added to every move as momentum and cleared to zero once the controller reports ground.
    /// </summary>
    private Vector3 velocity;
    public AnimationClip runPlayerForwAnim;
    public AnimationClip runPlayerBackAnim;
    public AnimationClip runPlayerAimForwAnim;
    public AnimationClip runPlayerAimBackAnim;
    public AnimationClip runPlayerAimRightAnim;
    public AnimationClip runPlayerAimLeftAnim;
    public AnimationClip idlePlayerAnim;
    public AnimationClip shootFrontPlayerAnim;
    public AnimationClip deathAnim;
    public AnimationClip reloadAnim;
    public AnimationClip takeAnim;
    public AnimationClip crouchAnim;
    private bool isEnabled;
    public AudioClip ReloadSound;

    public virtual void Start()
    {
        Time.timeScale = 1f;
        deathAnim.wrapMode = WrapMode.Once;
        thisTransform = (Transform)GetComponent(typeof(Transform));
        character = (CharacterController)GetComponent(typeof(CharacterController));
        // Unity blends higher layers first, so these numbers put aim clips above run clips and
        // shoot, reload and take above both.
        GameObject.Find("player").GetComponent<Animation>()[runPlayerForwAnim.name].layer = 10;
        GameObject.Find("player").GetComponent<Animation>()[runPlayerBackAnim.name].layer = 11;
        GameObject.Find("player").GetComponent<Animation>()[runPlayerAimForwAnim.name].layer = 12;
        GameObject.Find("player").GetComponent<Animation>()[runPlayerAimBackAnim.name].layer = 13;
        GameObject.Find("player").GetComponent<Animation>()[runPlayerAimRightAnim.name].layer = 14;
        GameObject.Find("player").GetComponent<Animation>()[runPlayerAimLeftAnim.name].layer = 15;
        GameObject.Find("player").GetComponent<Animation>()[idlePlayerAnim.name].layer = 16;
        GameObject.Find("player").GetComponent<Animation>()[shootFrontPlayerAnim.name].layer = 20;
        GameObject.Find("player").GetComponent<Animation>()[reloadAnim.name].layer = 21;
        GameObject.Find("player").GetComponent<Animation>()[takeAnim.name].layer = 27;
    }

    public virtual void OnEndGame()
    {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        // A disabled component no longer receives Update, so movement stops along with joystick
        // input.
        this.enabled = false;
    }

    public virtual void Update()
    {
        // During reload no movement, gravity or rotation is applied that frame.
        if (!GameObject.Find("player").GetComponent<Animation>().IsPlaying(reloadAnim.name))
        {
            Vector3 desiredMove;

            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.MetroPlayerX64 || Application.platform == RuntimePlatform.MetroPlayerX86)
            {
                desiredMove = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
            }
            else
            {
                desiredMove = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
            }

            // Dropping y before normalizing keeps motion horizontal, and normalizing gives any
            // nonzero input unit length: (0.3, 0, 0.4) becomes (0.6, 0, 0.8), so half stick moves
            // as fast as full stick.
            desiredMove.y = 0f;
            desiredMove.Normalize();

            // Apply momentum
            desiredMove += velocity;
            // Apply gravity
            desiredMove += Physics.gravity;
            // Converts per-second amounts into this frame's displacement: at 60 fps, forward input
            // with gravity (0, -9.81, 0) moves about (0, -0.16, 0.017).
            desiredMove *= Time.deltaTime;

            // Move the controller
            character.Move(desiredMove);

            // isGrounded reflects the Move call just made.
            if (character.isGrounded)
                velocity = Vector3.zero;

            if (character.isGrounded)
            {
                // Rotation always comes from the joystick, even where movement reads keyboard
                // axes.
                var rotate = rotateJoystick.position;
                rotate.x = rotate.x * rotationSpeed.x;
                rotate.y = rotate.y * rotationSpeed.y;

                rotate *= Time.deltaTime;

                // World space turns about the global up axis, regardless of any tilt.
                thisTransform.Rotate(0f, rotate.x, 0f, Space.World);
            }
        }
    }

    public virtual void RunForward()
    {
        // StopAll also ends clips on other layers, such as shoot or reload, before the aim clip
        // starts on its own layer.
        GameObject.Find("player").GetComponent<Animation>().CrossFade(runPlayerForwAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("player").GetComponent<Animation>().CrossFade(runPlayerAimForwAnim.name, 0.5f, PlayMode.StopSameLayer);
    }

    public virtual void RunBackward()
    {
        GameObject.Find("player").GetComponent<Animation>().CrossFade(runPlayerBackAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("player").GetComponent<Animation>().CrossFade(runPlayerAimBackAnim.name, 0.5f, PlayMode.StopSameLayer);
    }

    public virtual void RunLeft()
    {
        GameObject.Find("player").GetComponent<Animation>().CrossFade(runPlayerForwAnim.name, 0.5f, PlayMode.StopAll);
        // Play switches the aim clip at once, with no half-second fade.
        GameObject.Find("player").GetComponent<Animation>().Play(runPlayerAimLeftAnim.name, PlayMode.StopSameLayer);
    }

    public virtual void RunRight()
    {
        GameObject.Find("player").GetComponent<Animation>().CrossFade(runPlayerForwAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("player").GetComponent<Animation>().Play(runPlayerAimRightAnim.name, PlayMode.StopSameLayer);
    }

    public virtual void PlayerDeathAnim()
    {
    }
}
