/// <summary>
/// Kept in a GrabbingPhaseListener; called when the player enters the grabbing phase.
/// </summary>
public interface IGrabbingPhaseListener {
    void GrabbingPhase();
}
