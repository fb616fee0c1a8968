using System.Collections.Generic;

/// <summary>
/// Machine items data.
/// </summary>
public class MachineItemsData
{
    //Has to start with a default value
    public List<Egg> eggs = new List<Egg>();
    /// <summary>
    /// Lists start empty rather than null, so code can add to or iterate them straight after
    /// construction.
    /// </summary>
    public List<Coin> coins = new List<Coin>();
    public List<Gem> gems = new List<Gem>();
}
