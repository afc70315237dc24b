/*
 * Moves the player character once per frame from currentState. Gestures and other scripts set that
 * state, and Update turns one-shot states (lane jumps, a jump, a slide start) into motion. It then
 * drops back to Running, Jumping or Sliding. Forward and lane motion happen only while
 * PlayerManager says a run is live. Gravity and the CharacterController move apply every frame.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the player character. Gestures only set currentState; every frame this moves the
/// character through characterController: forward at PlayerManager.speedMove while playing, one
/// lane left or right, a jump under gravity (a wheelie on the skates), a short slide, then
/// running again.
/// </summary>
public class CharacterMainClass : MonoBehaviour
{
    public CharacterController characterController;
    public Animator animator;
    public CharacterState currentState;
    public CharacterState powerUpState;
    /// <summary>
    /// The lane: -1 left, 0 middle, 1 right (midPointLaneX1..3).
    /// </summary>
    public int playerMoveCount;
    public float gravity = 80f;
    public bool swingMode;

    float jumpSpeed = 32f;
    float laneChangeSpeed = 30f;
    float slideDuration = 0.8f;
    /// <summary>
    /// Vertical speed in units per second, positive up. Gravity lowers it each frame, and it is
    /// reset to 0 on the ground.
    /// </summary>
    float verticalSpeed;
    /// <summary>
    /// Seconds left in the current slide; above zero the collider is at half height.
    /// </summary>
    float slideTimer;
    bool isInAir;

    public virtual void OnEnable()
    {
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Called when the intro ends: the run starts.
    /// </summary>
    public virtual void OnStartRun()
    {
        // Setting Running is what lets Update move the character forward.
        PlayerManager.Instance.isPlaying = true;
        PlayerManager.Instance.playerSpeedIncreaseGradually();
        TouchController.Instance.isInputsDisabled = false;
        animator.SetTrigger("RunV1");
        currentState = CharacterState.Running;
    }

    public void PlayerStartStand()
    {
        gravity = 80f;
        verticalSpeed = 0;
        currentState = CharacterState.Idle;
    }

    public void BackToBikeRidenMode()
    {
        currentState = CharacterState.BikeRide;
        CameraController.Instance.changeCameraDistanceForBike();
    }

    /// <summary>
    /// The bike bar ran out: back on foot.
    /// </summary>
    public void SkateModeBackToJumpAndRunMode()
    {
        currentState = CharacterState.Running;
        CameraController.Instance.changeCameraDistanceForHuman();
        PlayerManager.Instance.playerControllerObjRef.BikeToManMode();
    }

    public void Update()
    {
        bool running = PlayerManager.Instance.isPlaying && !PlayerManager.Instance.isDead;
        if (running)
        {
            switch (currentState)
            {
                case CharacterState.JumpLeft:
                case CharacterState.JumpRight:
                    // The clamp keeps the lane at -1..1; at the right edge a JumpRight keeps lane
                    // 1 but still plays the sound and animation.
                    playerMoveCount = Mathf.Clamp(playerMoveCount + (currentState == CharacterState.JumpRight ? 1 : -1), -1, 1);
                    // playerLane numbers lanes differently: 1 right, 2 left, 0 middle.
                    PlayerManager.Instance.playerLane = playerMoveCount == 1 ? 1 : (playerMoveCount == -1 ? 2 : 0);
                    SoundManeger.Instance.playerSoundManager.PlaySound("switchLaneSound");
                    animator.SetTrigger(currentState == CharacterState.JumpRight ? "Right" : "Left");
                    // A lane change lasts one frame; the state returns to the slide or jump still
                    // under way, so a lane change never ends a slide.
                    currentState = slideTimer > 0 ? CharacterState.Sliding : (isInAir ? CharacterState.Jumping : CharacterState.Running);
                    break;
                case CharacterState.Jumping:
                    if (PlayerManager.Instance.isBikemode)
                    {
                        // On the skates a swipe up is the wheelie: a side view in slow motion.
                        PlayerManager.Instance.isBikeWheeling = true;
                        CamController.Instance.SlowMotionBikeWheeli();
                        CameraController.Instance.changeCameraAngleForBikeSwipe();
                        currentState = CharacterState.BikeRide;
                    }
                    else if (!isInAir)
                    {
                        isInAir = true;
                        verticalSpeed = jumpSpeed;
                        SoundManeger.Instance.playerSoundManager.PlaySound("jumpSound");
                        animator.SetTrigger("Jump");
                    }
                    break;
                case CharacterState.Sliding:
                    // Only an unstarted slide sets this up. Halving the height and lowering the
                    // centre by a quarter of the old height keeps the bottom in place: height 2
                    // and centre 1 become height 1 and centre 0.5. The downward speed pulls an
                    // airborne character to the ground.
                    if (slideTimer <= 0)
                    {
                        slideTimer = slideDuration;
                        characterController.height /= 2;
                        characterController.center -= Vector3.up * characterController.height / 2;
                        verticalSpeed = -jumpSpeed;
                        animator.SetTrigger("Slide");
                    }
                    break;
            }
        }

        // A slide ends after slideDuration, or as soon as another move replaces it.
        if (slideTimer > 0)
        {
            slideTimer -= Time.deltaTime;
            // Any state other than Sliding ends the slide early, for example a jump. The restore
            // is the exact inverse of the halving above. The timer also counts down while the run
            // is stopped.
            if (slideTimer <= 0 || currentState != CharacterState.Sliding)
            {
                slideTimer = 0;
                characterController.center += Vector3.up * characterController.height / 2;
                characterController.height *= 2;
                if (currentState == CharacterState.Sliding)
                    currentState = CharacterState.Running;
            }
        }

        Vector3 move = Vector3.zero;
        if (running && currentState != CharacterState.Idle)
        {
            move = transform.forward * PlayerManager.Instance.speedMove * Time.deltaTime;
            float laneX = playerMoveCount == -1 ? PlayerManager.Instance.midPointLaneX1 : (playerMoveCount == 0 ? PlayerManager.Instance.midPointLaneX2 : PlayerManager.Instance.midPointLaneX3);
            // MoveTowards caps the sideways speed: at 30 units/s and a 0.02 s frame the character
            // moves at most 0.6 toward the lane centre. This x replaces the forward vector's own
            // x.
            move.x = Mathf.MoveTowards(transform.position.x, laneX, laneChangeSpeed * Time.deltaTime) - transform.position.x;
        }
        // A jump at 32 units/s under gravity 80 peaks after 0.4 s, about 6.4 units up.
        verticalSpeed -= gravity * Time.deltaTime;
        move.y = verticalSpeed * Time.deltaTime;
        characterController.Move(move);

        if (characterController.isGrounded)
        {
            verticalSpeed = 0;
            // Landing counts only on a downward move, so the frame that starts a jump never ends
            // it.
            if (isInAir && move.y < 0)
            {
                isInAir = false;
                if (currentState == CharacterState.Jumping)
                    currentState = CharacterState.Running;
            }
        }
    }
}
