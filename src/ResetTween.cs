/*
 * Replays this object's TweenScale from its start every time the object is enabled.
 */
using UnityEngine;

public class ResetTween : MonoBehaviour
{
    void OnEnable()
    {

        TweenScale tweenScale = transform.GetComponent<TweenScale>();
        tweenScale.ResetToBeginning();

        tweenScale.enabled = true;
    }
    void OnDisable()
    {

    }
}
