using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the obstacles that act on their own (VehicleMovement).
/// </summary>
public class ObstacleMainClass : MonoBehaviour
{
    public Transform rayPoint;
    public LayerMask layerMask;
    public ObstacleManager.Obstacle obstacleType;
}
