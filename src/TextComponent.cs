using Entitas;
using Entitas.CodeGenerator;


[Game]
public class TextComponent : IComponent {
    /// <summary>
    /// Text shown by a floating message.
    /// </summary>
    public string value;
}
