/*
 * Counts every lifetime down by Time.deltaTime each frame and flags the entity for destruction
 * once the value is below zero; exactly zero has not yet expired.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;

public class LifeTimeSystem : IExecuteSystem {
	readonly Contexts _contexts;
	readonly Group _gameGroup;
	
	public LifeTimeSystem(Contexts contexts) {
		_contexts = contexts;
		_gameGroup = contexts.game.GetGroup(GameMatcher.LifeTime);
	}

	public void Execute() {
		foreach (Entity entity in _gameGroup.GetEntities()) {
			if (!entity.hasLifeTime) {
				continue;
			}

			entity.lifeTime.value -= Time.deltaTime;

			if (entity.lifeTime.value < 0) {
				entity.IsDestroy(true);
			}
		}
	}
}
