/*
 * Moves the camera after each frame's movement so it trails the current player. It eases sideways
 * and vertical motion while holding a fixed gap along z. The view methods only set distance,
 * height and angle, which the next LateUpdate applies.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Camera follow, on the camera object. After the intro (EnableSmoothFollowScript) it keeps the
/// current player in view from behind; the messages CameraController and BankAnimationController
/// send switch its view and distance.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    float distance = 12f;
    float height = 6f;
    float angle = 15f;
    float damping = 5f;
    float humanDistance = 12f;
    float humanHeight = 6f;
    float bikeDistance = 16f;
    bool follow;

    void LateUpdate()
    {
        if (!follow)
            return;
        Vector3 target = PlayerManager.Instance.currentPlayer.transform.position;
        Vector3 position = transform.position;
        // Lerp by damping times deltaTime: at 60 fps, 5 × 0.0167 ≈ 0.083, so each frame closes
        // about 8% of the gap.
        position.x = Mathf.Lerp(position.x, target.x, damping * Time.deltaTime);
        position.y = Mathf.Lerp(position.y, target.y + height, damping * Time.deltaTime);
        // Not eased, so the camera never falls behind along the run.
        position.z = target.z - distance;
        transform.position = position;
        transform.rotation = Quaternion.Euler(angle, 0, 0);
    }

    public void EnableSmoothFollowScript()
    {
        follow = true;
    }

    public void EnableSmoothFollow()
    {
        follow = true;
    }

    public void DisableSF()
    {
        follow = false;
    }

    public void ThirdPerson()
    {
        distance = humanDistance;
        height = humanHeight;
        angle = 15f;
    }

    public void FPSView()
    {
        distance = 2f;
        height = 3f;
        angle = 5f;
    }

    public void TequilaShotEnable()
    {
        distance = humanDistance;
        // Twice the run height, 12, with a steep 35-degree tilt looking down.
        height = humanHeight * 2;
        angle = 35f;
    }

    public void BikeSwipeUpEnable()
    {
        // Halves the height to 3 and keeps the current distance.
        height = humanHeight / 2;
        angle = 5f;
    }

    public void BikeSwipeUpDisable()
    {
        height = humanHeight;
        angle = 15f;
    }

    public void changeCameraDistanceForBike()
    {
        // 16 instead of 12, leaving more road in view.
        distance = bikeDistance;
    }

    public void changeCameraDistanceForHuman()
    {
        distance = humanDistance;
    }

    public void changeCameraYPOSForHuman()
    {
        height = humanHeight;
    }
}
