using Entitas;
using Entitas.CodeGenerator;


[Game]
public class DataIdComponent : IComponent {
    /// <summary>
    /// Catalogue id of the item's Egg, Coin, Gem or Pinata row.
    /// </summary>
    public string value;
}
