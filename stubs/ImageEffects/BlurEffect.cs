// Stand-in for the BlurEffect camera image effect: nothing is rendered; only its enabled state is kept.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
}
