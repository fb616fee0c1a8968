/*
 * Input component holding a listener told when a touch ends.
 */
using Entitas;
using Entitas.CodeGenerator;

[Input]
public class TouchEndedListenerComponent : IComponent {
    public ITouchEndedListener value;
}
