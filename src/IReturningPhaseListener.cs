/// <summary>
/// Kept in a ReturningPhaseListener; called when the player enters the returning phase.
/// </summary>
public interface IReturningPhaseListener {
    void ReturningPhase();
}
