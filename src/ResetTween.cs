using UnityEngine;

public class ResetTween : MonoBehaviour
{
    void OnEnable()
    {

        // Needs a TweenScale on this object. Rewinding before enabling replays the scale from its
        // start every time the object is shown.
        TweenScale _temp = transform.GetComponent<TweenScale>();
        _temp.ResetToBeginning();

        _temp.enabled = true;
    }
    void OnDisable()
    {

    }
}
