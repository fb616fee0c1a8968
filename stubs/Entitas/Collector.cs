// Stand-in for the Entitas ECS library: a collector gathers the entities that enter its group
// (or are updated in it) until a reactive system takes them.
using System.Collections.Generic;

namespace Entitas {

    public enum GroupEvent {
        Added
    }

    public class Collector {

        readonly Group _group;
        readonly List<Entity> _collectedEntities = new List<Entity>();
        readonly HashSet<Entity> _collectedSet = new HashSet<Entity>();

        public Collector(Group group, GroupEvent groupEvent) {
            _group = group;
            _group.OnEntityAdded += AddEntity;
        }

        public int count { get { return _collectedEntities.Count; } }

        public void Deactivate() {
            _group.OnEntityAdded -= AddEntity;
            ClearCollectedEntities();
        }

        /// Returns the entities in the order they were collected and empties the collector.
        public Entity[] TakeCollectedEntities() {
            var entities = _collectedEntities.ToArray();
            ClearCollectedEntities();
            return entities;
        }

        public void ClearCollectedEntities() {
            _collectedEntities.Clear();
            _collectedSet.Clear();
        }

        void AddEntity(Group group, Entity entity, int index, IComponent component) {
            if(_collectedSet.Add(entity)) _collectedEntities.Add(entity);
        }
    }
}
