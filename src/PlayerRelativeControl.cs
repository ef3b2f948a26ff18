using System;

/// <summary>
/// Moves and turns the player, and sets up and cross-fades the running animations.
/// </summary>
[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class PlayerRelativeControl : UnityEngine.MonoBehaviour
{
    public Joystick moveJoystick;
    public Joystick rotateJoystick;
    public float forwardSpeed = 4f;
    public float backwardSpeed = 1f;
    public float sidestepSpeed = 1f;
    public float jumpSpeed = 8f;
    public float inAirMultiplier = 0.25f;
    public UnityEngine.Vector2 rotationSpeed = new UnityEngine.Vector2(50f, 25f);
    private UnityEngine.Transform thisTransform;
    private UnityEngine.CharacterController character;
    private UnityEngine.Vector3 cameraVelocity;
    private UnityEngine.Vector3 velocity;
    public UnityEngine.AnimationClip runPlayerForwAnim;
    public UnityEngine.AnimationClip runPlayerBackAnim;
    public UnityEngine.AnimationClip runPlayerAimForwAnim;
    public UnityEngine.AnimationClip runPlayerAimBackAnim;
    public UnityEngine.AnimationClip runPlayerAimRightAnim;
    public UnityEngine.AnimationClip runPlayerAimLeftAnim;
    public UnityEngine.AnimationClip idlePlayerAnim;
    public UnityEngine.AnimationClip shootFrontPlayerAnim;
    public UnityEngine.AnimationClip deathAnim;
    public UnityEngine.AnimationClip reloadAnim;
    public UnityEngine.AnimationClip takeAnim;
    public UnityEngine.AnimationClip crouchAnim;
    private bool isEnabled;
    public UnityEngine.AudioClip ReloadSound;

    public virtual void Start()
    {
        // Resets time scale so that a pause left over from an earlier scene does not freeze this
        // one.
        UnityEngine.Time.timeScale = 1f;
        // Death plays once and does not loop.
        deathAnim.wrapMode = UnityEngine.WrapMode.Once;
        thisTransform = (UnityEngine.Transform)GetComponent(typeof(UnityEngine.Transform));
        character = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
        // Each clip gets its own layer, and higher layers take precedence when clips blend. Every
        // clip named here must exist on the "player" Animation, or the lookup fails.
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[runPlayerForwAnim.name].layer = 10;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[runPlayerBackAnim.name].layer = 11;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[runPlayerAimForwAnim.name].layer = 12;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[runPlayerAimBackAnim.name].layer = 13;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[runPlayerAimRightAnim.name].layer = 14;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[runPlayerAimLeftAnim.name].layer = 15;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[idlePlayerAnim.name].layer = 16;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[shootFrontPlayerAnim.name].layer = 20;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[reloadAnim.name].layer = 21;
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>()[takeAnim.name].layer = 27;
    }

    /// <summary>
    /// Disables both sticks and this component, so Update no longer runs.
    /// </summary>
    public virtual void OnEndGame()
    {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        this.enabled = false;
    }

    public virtual void Update()
    {
        // While the reload clip is playing the whole movement block is skipped, so the player
        // neither moves nor turns, and gravity is not applied either. The "player" object is
        // looked up on every frame.
        if (!UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().IsPlaying(reloadAnim.name))
        {
            var desiredMove = default(UnityEngine.Vector3);

            // Keyboard axes are read only in the Windows editor and the Metro players. Every other
            // platform reads the on-screen stick.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.MetroPlayerX64 || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.MetroPlayerX86)
            {
                desiredMove = thisTransform.TransformDirection(new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, UnityEngine.Input.GetAxis("Vertical")));
            }
            else
            {
                desiredMove = thisTransform.TransformDirection(new UnityEngine.Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
            }

            // Flatten, then normalize, so the move speed is one unit per second whatever the stick
            // deflection. Normalizing a zero vector leaves it at zero, so no input gives no
            // horizontal move.
            desiredMove.y = 0f;
            desiredMove.Normalize();

            // Apply momentum
            desiredMove += velocity;
            // Apply gravity
            desiredMove += UnityEngine.Physics.gravity;
            // Scaling comes after gravity is added, so gravity acts as a fixed fall speed rather
            // than an acceleration. At 60 fps with full input and the default -9.81 gravity, the
            // step is about 1/60 m sideways and 0.16 m down.
            desiredMove *= UnityEngine.Time.deltaTime;

            // Move the controller
            character.Move(desiredMove);

            if (character.isGrounded)
                velocity = UnityEngine.Vector3.zero;

            // Turning is allowed only while grounded, so the player cannot turn in the air.
            if (character.isGrounded)
            {
                // Only the horizontal stick axis is used. It turns the player about the world
                // vertical axis, up to 50 degrees per second at full deflection with the default
                // rotationSpeed.
                var rotate = rotateJoystick.position;
                rotate.x = rotate.x * rotationSpeed.x;
                rotate.y = rotate.y * rotationSpeed.y;

                rotate *= UnityEngine.Time.deltaTime;

                thisTransform.Rotate(0f, rotate.x, 0f, UnityEngine.Space.World);
            }
        }
    }

    public virtual void RunForward()
    {
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().CrossFade(runPlayerForwAnim.name, 0.5f, UnityEngine.PlayMode.StopAll);
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().CrossFade(runPlayerAimForwAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
    }

    public virtual void RunBackward()
    {
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().CrossFade(runPlayerBackAnim.name, 0.5f, UnityEngine.PlayMode.StopAll);
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().CrossFade(runPlayerAimBackAnim.name, 0.5f, UnityEngine.PlayMode.StopSameLayer);
    }

    public virtual void RunLeft()
    {
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().CrossFade(runPlayerForwAnim.name, 0.5f, UnityEngine.PlayMode.StopAll);
        // Left and right aim clips start at once with no fade.
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().Play(runPlayerAimLeftAnim.name, UnityEngine.PlayMode.StopSameLayer);
    }

    public virtual void RunRight()
    {
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().CrossFade(runPlayerForwAnim.name, 0.5f, UnityEngine.PlayMode.StopAll);
        UnityEngine.GameObject.Find("player").GetComponent<UnityEngine.Animation>().Play(runPlayerAimRightAnim.name, UnityEngine.PlayMode.StopSameLayer);
    }

    public virtual void PlayerDeathAnim()
    {
    }
}
