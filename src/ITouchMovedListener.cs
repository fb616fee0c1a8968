/// <summary>
/// Kept in a TouchMovedListener; called once per batch of moved touches.
/// </summary>
public interface ITouchMovedListener {
    void TouchMoved();
}
