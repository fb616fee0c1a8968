// Generated: component indices of the input context, in name order.

public static class InputComponentsLookup {

    /// <summary>
    /// Slots for entities of the input context, counted from 0 with no gaps in ordinal name order;
    /// they share nothing with the game context's numbers.
    /// </summary>
    public const int Collision = 0;
    /// <summary>
    /// DAOReady triggers LoadMachineContentSystem, which restores the saved machine contents.
    /// </summary>
    public const int DAOReady = 1;
    public const int GrabButtonPressed = 2;
    public const int StickUsed = 3;
    public const int TouchBegan = 4;
    public const int TouchEnded = 5;
    public const int TouchEndedListener = 6;
    public const int TouchMoved = 7;
    public const int TouchMovedListener = 8;
    public const int TouchStationary = 9;
    public const int TouchStationaryListener = 10;
    public const int ViewportPosition = 11;

    /// <summary>
    /// Sizes the input context in SetAllContexts; componentNames below must list twelve entries in
    /// this order.
    /// </summary>
    public const int TotalComponents = 12;

    public static readonly string[] componentNames = {
        "Collision",
        "DAOReady",
        "GrabButtonPressed",
        "StickUsed",
        "TouchBegan",
        "TouchEnded",
        "TouchEndedListener",
        "TouchMoved",
        "TouchMovedListener",
        "TouchStationary",
        "TouchStationaryListener",
        "ViewportPosition",
    };
}
