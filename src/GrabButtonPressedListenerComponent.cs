/*
 * Game component holding an IGrabButtonPressed to notify on grab presses.
 */
using Entitas;
using Entitas.CodeGenerator;

[Game]
public class GrabButtonPressedListenerComponent : IComponent {
    public IGrabButtonPressed value;
}
