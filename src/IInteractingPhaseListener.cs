/// <summary>
/// Kept in an InteractingPhaseListener; called when the player enters the interacting phase.
/// </summary>
public interface IInteractingPhaseListener {
    void InteractingPhase();
}
