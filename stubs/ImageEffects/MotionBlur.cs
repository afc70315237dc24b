// Stand-in for the MotionBlur camera image effect: nothing is rendered; only its enabled state is kept.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}
