/// <summary>
/// Kept in a TouchStationaryListener; called once per batch of stationary touches.
/// </summary>
public interface ITouchStationaryListener {
    void TouchStationary();
}
