/// <summary>
/// Kept in a FallingPhaseListener; called when the player enters the falling phase.
/// </summary>
public interface IFallingPhaseListener {
    void FallingPhase();
}
