/// <summary>
/// Kept in a MovingPhaseListener; called when the player enters the moving phase.
/// </summary>
public interface IMovingPhaseListener {
    void MovingPhase();
}
