/*
 * Gives each game entity that gains a prefab name a view. The prefab is loaded and cloned through
 * Assets, then parented under the canvas container or under a container object built in the
 * constructor. It is linked to the entity and stored as its view, and only then initialised.
 * Entities already flagged for destruction are skipped.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class AddViewSystem : ReactiveSystem {
    readonly Context _context;
    readonly Transform _canvasElementsContainer;
    readonly Transform _container;

    public AddViewSystem(Contexts contexts, Transform _canvasElements) : base(contexts.game) {
        _context = contexts.game;
        _container = new GameObject(_context.contextInfo.name + " Views").transform;
        _canvasElementsContainer = _canvasElements;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.PrefabName, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.hasPrefabName && !entity.isDestroy;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            var go = Assets.Instantiate<ViewController>(entity.prefabName.value);
            if (entity.isCanvasElement) {
                go.transform.SetParent(_canvasElementsContainer, false);
            }
            else {
                go.transform.SetParent(_container, false);
            }

            go.Link(entity, _context);
            entity.AddView(go);
            // Initialisation runs last, after the view is linked and stored on the entity.
            go.TriggerInit();
        }
    }
}
