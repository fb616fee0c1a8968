// Generated: component indices of the game context, in name order.

public static class GameComponentsLookup {

    /// <summary>
    /// Each constant is the slot of its component in an entity of the game context; the values run
    /// from 0 with no gaps, in ordinal name order, so FallSpeed sorts before FallingPhase.
    /// </summary>
    public const int Canvas = 0;
    public const int CanvasElement = 1;
    public const int Coin = 2;
    public const int CreatePlayer = 3;
    public const int DataId = 4;
    public const int Destroy = 5;
    public const int Direction = 6;
    public const int DisposeItem = 7;
    public const int Egg = 8;
    /// <summary>
    /// EntityId holds the string that the primary index named Id in Contexts looks up, so
    /// GetEntityWithId only finds entities that carry this component.
    /// </summary>
    public const int EntityId = 9;
    public const int FallSpeed = 10;
    public const int FallingPhase = 11;
    public const int FallingPhaseListener = 12;
    public const int Gem = 13;
    public const int GrabButtonPressedListener = 14;
    /// <summary>
    /// Grabbed together with Item makes up the group that ProcessRewardPhaseSystem pays out.
    /// </summary>
    public const int Grabbed = 15;
    public const int GrabbingPhase = 16;
    public const int GrabbingPhaseListener = 17;
    public const int GrabbingPosition = 18;
    public const int IdlePosition = 19;
    public const int Interactable = 20;
    public const int InteractingPhase = 21;
    public const int InteractingPhaseListener = 22;
    public const int Item = 23;
    public const int LifeTime = 24;
    public const int MoveSpeed = 25;
    public const int MovingPhase = 26;
    public const int MovingPhaseListener = 27;
    public const int ParentEntityId = 28;
    public const int Pinata = 29;
    public const int Player = 30;
    public const int Position = 31;
    public const int PrefabName = 32;
    public const int ResetContent = 33;
    public const int ReturningPhase = 34;
    public const int ReturningPhaseListener = 35;
    public const int RewardPhase = 36;
    public const int RigidBody2D = 37;
    public const int SavedPosition = 38;
    public const int SpawnContent = 39;
    public const int SpawnPoint = 40;
    public const int TargetEntityId = 41;
    public const int Text = 42;
    public const int Use = 43;
    public const int UseOnTouchBegan = 44;
    public const int UsesAmount = 45;
    public const int View = 46;
    /// <summary>
    /// ViewportPosition also exists in the input context at index 11; an index only means something
    /// inside its own context.
    /// </summary>
    public const int ViewportPosition = 47;

    /// <summary>
    /// One past the highest index; SetAllContexts passes it as the game context's component count,
    /// so a new constant above 47 needs this raised too.
    /// </summary>
    public const int TotalComponents = 48;

    /// <summary>
    /// Entry i names the component with index i and goes into the game context's ContextInfo, so
    /// the array must keep the constants' order and hold TotalComponents entries.
    /// </summary>
    public static readonly string[] componentNames = {
        "Canvas",
        "CanvasElement",
        "Coin",
        "CreatePlayer",
        "DataId",
        "Destroy",
        "Direction",
        "DisposeItem",
        "Egg",
        "EntityId",
        "FallSpeed",
        "FallingPhase",
        "FallingPhaseListener",
        "Gem",
        "GrabButtonPressedListener",
        "Grabbed",
        "GrabbingPhase",
        "GrabbingPhaseListener",
        "GrabbingPosition",
        "IdlePosition",
        "Interactable",
        "InteractingPhase",
        "InteractingPhaseListener",
        "Item",
        "LifeTime",
        "MoveSpeed",
        "MovingPhase",
        "MovingPhaseListener",
        "ParentEntityId",
        "Pinata",
        "Player",
        "Position",
        "PrefabName",
        "ResetContent",
        "ReturningPhase",
        "ReturningPhaseListener",
        "RewardPhase",
        "RigidBody2D",
        "SavedPosition",
        "SpawnContent",
        "SpawnPoint",
        "TargetEntityId",
        "Text",
        "Use",
        "UseOnTouchBegan",
        "UsesAmount",
        "View",
        "ViewportPosition",
    };
}
