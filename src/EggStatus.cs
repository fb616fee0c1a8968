/// <summary>
/// IDLE comes first: a new egg starts idle, and only an idle egg can start opening.
/// </summary>
public enum EggStatus
{
    IDLE,
    OPENING,
    READY_TO_OPEN
}
