/*
 * Remaining lifetime in seconds, counted down by LifeTimeSystem each frame.
 */
using Entitas;
using Entitas.CodeGenerator;

[Game]
public class LifeTimeComponent : IComponent {
	public float value;
}
