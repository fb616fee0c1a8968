/// <summary>
/// A sideways direction of movement; LEFT is 0, so it is the default.
/// </summary>
public enum IslandMovementDirection
{
    LEFT,
    RIGHT
}
