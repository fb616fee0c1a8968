/// <summary>
/// The outcome of a passcode check; an unset value reads as VALID, which is 0.
/// </summary>
public enum PasscodeStatus
{
    VALID,
    INVALID,
    ALREADY_USED
}
