using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Auditorium handler moves the auditorium with camera always keeping same distance between them
/// </summary>
public class AuditoriumHandler : MonoBehaviour {

    /// <summary>
    /// distance between camera and auditorium
    /// </summary>
    [SerializeField]
    public float distance = 246;

    /// <summary>
    /// camera the auditorium follows
    /// </summary>
    [SerializeField]
    private Transform playerCamera;

    /// <summary>
    /// Only this component's own transform is moved. The assigned auditorium is just activated.
    /// </summary>
    [SerializeField]
    private Transform auditorium;

    private bool canUseAuditorium;
    private Coroutine routine;

    /// <summary>
    /// Sets the player camera.
    /// </summary>
    /// <value>The player camera.</value>
    public Transform PlayerCamera {
        set {
            playerCamera = value;
        }
    }

    private void OnEnable() {
        // Both references are checked before the loop starts. If either is missing, an error is
        // logged and nothing moves.
        canUseAuditorium = true;

        if (playerCamera == null) {
            Debug.LogError("Camera is not Assigned");
            canUseAuditorium = false;
        }

        if (auditorium == null) {
            Debug.LogError("Auditorium is not Assigned");
            canUseAuditorium = false;
        }

        if (canUseAuditorium) {
            auditorium.gameObject.SetActive(true);
            // The handle check stops a second loop from starting if OnEnable runs again while one
            // is still active.
            if (routine == null) {
                routine = StartCoroutine(MoveObject());
            }
        }
    }

    private void OnDisable() {
        if (routine != null) {
            StopCoroutine(routine);
            // The handle is cleared so that the next OnEnable starts a fresh loop.
            routine = null;
        }
    }

    /// <summary>
    /// Moves the object according to Camera position and keep constant distance between them
    /// </summary>
    private IEnumerator MoveObject() {
        while (canUseAuditorium) {
            transform.position = Position();
            yield return null;
        }
    }

    /// <summary>
    /// Gets the position according to camera
    /// </summary>
    /// <returns>The position.</returns>
    private Vector3 Position() {
        // cache the each transform position
        Vector3 target = transform.position;
        // keep initial distance between camera
        target.z = playerCamera.transform.position.z + distance;
        // Only z changes, while x and y stay where they are. Example: camera z 100 with distance
        // 246 places this object at z 346.
        return target;
    }
}
