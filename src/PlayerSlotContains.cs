using System;

/// <summary>
/// Machine element in slot.
/// </summary>
public class PlayerSlotContains
{
    /// <summary>
    /// Records one slot's contents: the element id, its slot index and an associated time.
    /// </summary>
    public DateTime time;
    public string element;
    public int index;
}
