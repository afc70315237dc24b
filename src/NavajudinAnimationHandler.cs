using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Navajudin animation handler Animates Navajudin and plays respective Audio
/// </summary>
public class NavajudinAnimationHandler : MonoBehaviour {

    /// <summary>
    /// player
    /// </summary>
    [SerializeField]
    private Transform player;

    /// <summary>
    /// animatior
    /// </summary>
    [SerializeField]
    private Animator animatior;

    /// <summary>
    /// Distance of between Player and Navajudin
    /// </summary>
    [SerializeField]
    private float distance = 5;

    /// <summary>
    /// rotation speed
    /// </summary>
    [SerializeField]
    private float rotationSpeed;

    /// <summary>
    /// turn wait time
    /// </summary>
    [SerializeField]
    private float turnWaitTime = 0.2f;

    private Coroutine routine;

    /// <summary>
    /// navas Sound that navajudin will play
    /// </summary>
    public AudioClip nawasSound;

    /// <summary>
    /// hide Rotation
    /// </summary>
    private Quaternion hideRotation;

    /// <summary>
    /// mSmooth Rotation
    /// </summary>
    private Coroutine mSmoothRotation;

    private void OnEnable() {
        // Starts hidden and records the hidden rotation, so OnDisable and the out-of-range branch
        // can restore it.
        if (animatior != null) {
            animatior.gameObject.SetActive(false);
            hideRotation = animatior.transform.rotation;
            routine = StartCoroutine(CheckPlayer());
        }
    }

    private void OnDisable() {
        StopCoroutine(routine);
        animatior.transform.rotation = hideRotation;
        canTurn = false;
        mSmoothRotation = null;
    }

    private IEnumerator CheckPlayer() {
        // Polls every frame until PlayerManager has a current player.
        while (player == null) {
            if (player != null) {
                break;
            }

            if (PlayerManager.Instance != null && PlayerManager.Instance.currentPlayer != null) {
                player = PlayerManager.Instance.currentPlayer.transform;
            }

            yield return null;
        }

        // Distance is measured along z only, because the target copies this position with the
        // player's z. Example: own z 50 and player z 46 gives 4, inside the default range of 5.
        while (player != null) {
            // Setting position of target
            Vector3 targetPosition = transform.position;
            // Setting target z axis to player position
            targetPosition.z = player.position.z;

            // Calculating distance between target and player
            float playerDistance = Vector3.Distance(transform.position, targetPosition);

            // Player in range
            if (playerDistance <= this.distance && !animatior.gameObject.activeInHierarchy && TargetAtFront()) {

                // The active check means this fires only when the player enters range, not every
                // frame.
                animatior.gameObject.SetActive(true);
                // Play animations according to the point where player is in X axis
                StartCoroutine(PlayAnimation(transform.InverseTransformPoint(player.transform.position).x));
            }// player stepped over navajudin
            else if (playerDistance < 3) {
                // Within 3 units the turn stops. The handle is cleared so a later turn can start a
                // new coroutine.
                canTurn = false;
                if (mSmoothRotation != null) {
                    StopCoroutine(mSmoothRotation);
                    mSmoothRotation = null;
                }
            }// Navajudin out of range
            else if (playerDistance > this.distance * 0.5f && animatior.gameObject.activeInHierarchy && !TargetAtFront()) {
                animatior.gameObject.SetActive(false);
                animatior.transform.rotation = hideRotation;
            }

            // Turn Now
            if (animatior.gameObject.activeInHierarchy && canTurn) {
                // The handle check keeps look coroutines from stacking.
                if (mSmoothRotation == null) {
                    mSmoothRotation = StartCoroutine(SmoothLookAt());
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// Smoothes the look at target
    /// </summary>
    /// <returns>The look at.</returns>
    private IEnumerator SmoothLookAt() {
        // LookUpdate is called every frame, turning only around y and easing over rotationSpeed.
        Hashtable table = new Hashtable();
        table.Add("looktarget", player);
        table.Add("axis", "y");
        table.Add("time", rotationSpeed);
        while (canTurn) {
            iTween.LookUpdate(animatior.gameObject, table);
            yield return null;
        }
        yield return 0;
    }

    /// <summary>
    /// Angle the specified from and to.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    public static float Angle(Vector3 from, Vector3 to) {
        // 57.29578 is degrees per radian. The clamp keeps Acos inside -1..1 despite rounding in
        // the dot product.
        return Mathf.Acos(Mathf.Clamp(Vector3.Dot(from.normalized, to.normalized), -1f, 1f)) * 57.29578f;
    }

    /// <summary>
    /// Can turn for smooth look at
    /// </summary>
    private bool canTurn;

    /// <summary>
    /// Plays the animation.
    /// </summary>
    /// <param name="angle">Angle.</param>
    private IEnumerator PlayAnimation(float angle) {
        Debug.Log("PlayAnimation Navaz " + angle);
        // x is in this object's local space, so the side the player passes on picks the trigger.
        if (angle < -2.5f) {
            animatior.SetTrigger("Stop@2");
        } else {
            animatior.SetTrigger("Stop@1");
        }

        // wait for turn wait time to smooth the sound of animation
        yield return new WaitForSeconds(turnWaitTime);
        PlayNavasAudio();
        // Turning starts only after the delay and the sound.
        canTurn = true;
    }

    /// <summary>
    /// Checks if target is at front or back
    /// </summary>
    /// <returns><c>true</c> if this instance is target at front; otherwise, <c>false</c>.</returns>
    private bool TargetAtFront() {
        // setting Each transform z is target position
        Vector3 target = transform.position;
        target.z = player.position.z;

        // calculated vector facing the target
        Vector3 targetDir = transform.position - target;

        // calculated angle of target direction through each forward
        float angle = Vector3.Angle(transform.forward, targetDir);

        // Vector3.Angle returns 0..180, so the 270 comparisons never decide the result. Over 90
        // means the player is on the forward side. Exactly 90 gives false.
        if (Mathf.Abs(angle) > 90 && Mathf.Abs(angle) < 270) {
            return true;
        } else if (Mathf.Abs(angle) < 90 || Mathf.Abs(angle) > 270) {
            return false;
        }
        return false;
    }

    /// <summary>
    /// audio source
    /// </summary>
    private AudioSource audioSource;

    /// <summary>
    /// Plays the navas audio.
    /// </summary>
    public void PlayNavasAudio() {
        if (audioSource == null) {
            // The source is taken from the player and cached after the first lookup.
            audioSource = player.GetComponent<AudioSource>();
        }

        if (audioSource != null) {
            audioSource.PlayOneShot(nawasSound);
        }
    }
}
