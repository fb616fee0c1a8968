/*
 * Copies the position to the view of each collected entity that has both a position and a view; an
 * entity without a view yet is skipped.
 */
using System.Collections.Generic;
using Entitas;

public class RenderPositionSystem : ReactiveSystem {
    readonly Context _context;

    public RenderPositionSystem(Contexts contexts) : base(contexts.game) {
        _context = contexts.game;
    }

    protected override Collector GetTrigger(Context context) {
        return context.CreateCollector(GameMatcher.Position, GroupEvent.Added);
    }

    protected override bool Filter(Entity entity) {
        return entity.hasPosition & entity.hasView;
    }

    protected override void Execute(List<Entity> entities) {
        foreach (Entity entity in entities) {
            entity.view.value.position = entity.position.value;
        }
    }
}
