/*
 * Logs each TouchController gesture while enabled; unsubscribing in OnDisable stops the static
 * event from calling this object.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
    void OnEnable ()
    {
        TouchController.On_Gesture += TestGesture;
    }
 
    void OnDisable ()
    {
        TouchController.On_Gesture -= TestGesture;
    }
 
    void TestGesture ( TouchController.GestureType type )
    {
        Debug.Log( type );
    }
}
