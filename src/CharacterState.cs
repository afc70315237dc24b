/// <summary>
/// What the player character is doing; CharacterMainClass acts on it every frame.
/// </summary>
public enum CharacterState
{
    None,
    Idle,
    Running,
    Jumping,
    Sliding,
    JumpLeft,
    JumpRight,
    FrontDie,
    FallDown,
    Drown,
    ManToBike,
    BikeRide,
    BikeWithThump
}
