// Stand-in for the Entitas ECS library: an entity index maps a component value to the one entity
// that holds it, following its group's add, replace and remove events.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntityIndex {
        void Deactivate();
    }

    public class PrimaryEntityIndex<TKey> : IEntityIndex {

        readonly Group _group;
        readonly Func<Entity, IComponent, TKey> _getKey;
        readonly Dictionary<TKey, Entity> _index = new Dictionary<TKey, Entity>();

        /// getKey reads the key from the component passed, or from the entity when it is null.
        public PrimaryEntityIndex(Group group, Func<Entity, IComponent, TKey> getKey) {
            _group = group;
            _getKey = getKey;
            foreach(var entity in group.GetEntities()) AddEntity(group, entity, -1, null);
            _group.OnEntityAdded += AddEntity;
            _group.OnEntityRemoved += RemoveEntity;
        }

        /// Null when no entity has the key.
        public Entity GetEntity(TKey key) {
            Entity entity;
            _index.TryGetValue(key, out entity);
            return entity;
        }

        public void Deactivate() {
            _group.OnEntityAdded -= AddEntity;
            _group.OnEntityRemoved -= RemoveEntity;
            _index.Clear();
        }

        void AddEntity(Group group, Entity entity, int index, IComponent component) {
            var key = _getKey(entity, component);
            if(_index.ContainsKey(key)) {
                throw new InvalidOperationException("Entity index: key " + key + " is already taken by " + _index[key] + ".");
            }
            _index.Add(key, entity);
        }

        void RemoveEntity(Group group, Entity entity, int index, IComponent component) {
            _index.Remove(_getKey(entity, component));
        }
    }
}
