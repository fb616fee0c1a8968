// Stand-in for the Entitas ECS library: a system that runs on the entities its collector gathered
// since its last Execute.
using System.Collections.Generic;

namespace Entitas {

    public abstract class ReactiveSystem : IExecuteSystem {

        readonly Collector _collector;

        /// The collector is made and active from construction, so entities changed before the first
        /// Execute are seen.
        protected ReactiveSystem(Context context) {
            _collector = GetTrigger(context);
        }

        protected abstract Collector GetTrigger(Context context);

        protected abstract bool Filter(Entity entity);

        protected abstract void Execute(List<Entity> entities);

        public void Deactivate() {
            _collector.Deactivate();
        }

        public void Clear() {
            _collector.ClearCollectedEntities();
        }

        /// Filter runs now, on each entity's current state. The collector is emptied first, so
        /// changes made from here on are collected for the next Execute.
        public void Execute() {
            if(_collector.count == 0) return;
            var collected = _collector.TakeCollectedEntities();
            var entities = new List<Entity>();
            foreach(var entity in collected) {
                if(Filter(entity)) entities.Add(entity);
            }
            if(entities.Count > 0) Execute(entities);
        }
    }
}
