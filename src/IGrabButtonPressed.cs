/// <summary>
/// Kept in a GrabButtonPressedListener; called once per batch of grab button presses.
/// </summary>
public interface IGrabButtonPressed {
    void GrabButtonPressed();
}
