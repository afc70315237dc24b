using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps the scene's obstacles, so the bike camera animations can hide them.
/// </summary>
public class ObstacleManager : MonoBehaviour
{
    public enum Obstacle
    {
        kTruck,
        kCar,
        kBus,
        kAuto
    }

    public static ObstacleManager Instance;
    public List<GameObject> staticObstacleList;
    public List<GameObject> dynamicObstacleList;

    void Awake()
    {
        Instance = this;
    }
}
