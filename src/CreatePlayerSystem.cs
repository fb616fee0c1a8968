/*
 * Keeps one player entity current. Initialize builds it from the current hat definition's minigame
 * asset. Each batch of create-player requests retires the current player and builds a new one with
 * the requested prefab, fall speed 0.4, move speed 0.1 and a zero direction. The retired player is
 * renamed, loses its player flag and is flagged for destruction.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Entitas.CodeGenerator;

public class CreatePlayerSystem : ReactiveSystem, IInitializeSystem {
    readonly Context _context;
    Entity _currentPlayerEntity;

    public CreatePlayerSystem(Contexts contexts) : base(contexts.game) {
        _context = contexts.game;
    }

    public void Initialize() {
        GenerateNewPlayer(PlayerManager.Instance.GetCurrentHatDefinition().minigameAsset);
    }

    void GenerateNewPlayer(string asset) {
        _currentPlayerEntity = _context.CreateEntity()
            .IsPlayer(true)
            .AddEntityId("Player")
            .AddFallSpeed(.4f)
            .AddMoveSpeed(.1f)
            .AddDirection(Vector3.zero)
            .AddPrefabName(asset)
            .IsMovingPhase(true);
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.CreatePlayer, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return !entity.isDestroy;
    }

    protected override void Execute(List<Entity> entities) {
        if (_currentPlayerEntity != null) {
            _currentPlayerEntity.ReplaceEntityId("(AboutToDie) Player");
            // PlayerComponent is marked single-entity, so the old flag is cleared before the new
            // player gets it.
            _currentPlayerEntity.IsPlayer(false);
            _currentPlayerEntity.IsDestroy(true);
            _currentPlayerEntity = null;
        }

        // Only the latest request makes a player, so two requests in one frame leave one.
        foreach (Entity entity in entities) {
            entity.IsDestroy(true);
        }
        GenerateNewPlayer(entities[entities.Count - 1].createPlayer.value);
    }
}
