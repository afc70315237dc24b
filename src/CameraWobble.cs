/*
 * Wobbles the camera with iTween and plays small camera moves on key presses. Start stores the
 * rest rotation and position. While wobbling is true, Update asks iTween for a ping-pong z
 * rotation. The D, A, S and W keys stop all tweens on the object and queue a side tilt, a drop or
 * a rise that returns after a delay.
 */
using UnityEngine;

public class CameraWobble : MonoBehaviour
{

    public float shakeAmount;
    public float speed;
    public float _shakeAmount;
    public float _speed;
    Transform cachedTransform;
    Quaternion _rotation;
    Vector3 _pos;

    bool wobbling;

    void Start()
    {
        wobbling = true;
        cachedTransform = transform;
        _rotation = transform.localRotation;
        _pos = transform.localPosition;
    }

    void Update()
    {
        if (wobbling)
            iTween.RotateBy(gameObject, iTween.Hash("z", shakeAmount, "easetype", "easeInOutSine", "looptype", "pingPong", "speed", speed));

        // Only one key is handled per frame, in the order D, A, S, W.
        if (Input.GetKeyDown(KeyCode.D))
        {
            SideJumpright();
            // Snaps back to the rotation saved in Start right after the tweens are queued.
            cachedTransform.localRotation = _rotation;
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            SideJumpleft();
            cachedTransform.localRotation = _rotation;
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            slidingCam();
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            jumpCam();
        }
    }

    void SideJumpright()
    {
        wobbling = false;
        iTween.Stop(gameObject);      
        iTween.RotateBy(gameObject, iTween.Hash("z", -_shakeAmount, "easetype", "easeInExpo", "speed", _speed));
        // The 0.1 s delay lets the first tilt start before the second reverses it by the same
        // amount.
        iTween.RotateBy(gameObject, iTween.Hash("z", _shakeAmount, "easetype", "easeInExpo", "delay", .1f, "speed", _speed));
        // This flag is set back to true in the same call, so the next Update queues the wobble
        // again.
        wobbling = true;
    }

    void SideJumpleft()
    {
        wobbling = false;
        iTween.Stop(gameObject);       
        iTween.RotateBy(gameObject, iTween.Hash("z", _shakeAmount, "easetype", "easeInExpo", "speed", _speed));
        iTween.RotateBy(gameObject, iTween.Hash("z", -_shakeAmount, "easetype", "easeInExpo", "delay", .1f, "speed", _speed));
        wobbling = true;
    }

    void slidingCam()
    {
        wobbling = false;
        iTween.Stop(gameObject);
        iTween.MoveBy(gameObject, iTween.Hash("y", -3f, "easetype", "easeInSine", "looptype", "none", "time", 1f, "speed", 10f));
        iTween.MoveBy(gameObject, iTween.Hash("y", 3f, "easetype", "easeOutSine", "looptype", "none", "delay", 1.2f, "speed", 10f));
        // Runs before either tween has moved the object, resetting it to the position saved in
        // Start.
        cachedTransform.localPosition = _pos;
        wobbling = true;
    }

    void jumpCam()
    {
        wobbling = false;
        iTween.Stop(gameObject);
        iTween.MoveBy(gameObject, iTween.Hash("y", 1f, "easetype", "easeInSine", "looptype", "none", "time", 1f, "speed", 10f));
        iTween.MoveBy(gameObject, iTween.Hash("y", -1f, "easetype", "easeOutSine", "looptype", "none", "delay", 1f, "speed", 10f));
        cachedTransform.localPosition = _pos;
        wobbling = true;
    }
}
