/*
 * Input flag for a grab press; triggers NotifyGrabButtonPressedListenersSystem.
 */
using Entitas;
using Entitas.CodeGenerator;


[Input]
public class GrabButtonPressedComponent : IComponent {}
