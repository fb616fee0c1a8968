/// <summary>
/// Kept in a TouchEndedListener; called once per batch of ended touches.
/// </summary>
public interface ITouchEndedListener {
    void TouchEnded();
}
