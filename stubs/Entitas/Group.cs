// Stand-in for the Entitas ECS library: a group holds the entities of a context that its matcher
// accepts, kept up to date as components change.
using System.Collections.Generic;

namespace Entitas {

    public delegate void GroupChanged(Group group, Entity entity, int index, IComponent component);

    public class Group {

        /// Fires when an entity enters the group, and again when a matched component is replaced.
        public event GroupChanged OnEntityAdded;
        /// Fires when an entity leaves the group, and before OnEntityAdded when a matched component
        /// is replaced, with the old component.
        public event GroupChanged OnEntityRemoved;

        readonly IMatcher _matcher;
        readonly List<Entity> _entities = new List<Entity>();
        readonly HashSet<Entity> _entitiesSet = new HashSet<Entity>();
        Entity[] _entitiesCache;

        public Group(IMatcher matcher) {
            _matcher = matcher;
        }

        /// The array is not changed afterwards; a change of membership builds a new one.
        public Entity[] GetEntities() {
            if(_entitiesCache == null) _entitiesCache = _entities.ToArray();
            return _entitiesCache;
        }

        /// Null when the group is empty; more than one entity is an error.
        public Entity GetSingleEntity() {
            if(_entities.Count > 1) {
                throw new System.InvalidOperationException("Expected a single entity, but the group holds "
                    + string.Join(", ", _entities) + ".");
            }
            return _entities.Count == 1 ? _entities[0] : null;
        }

        /// Adds without events: used when the group is built over the existing entities.
        internal void HandleEntitySilently(Entity entity) {
            if(_matcher.Matches(entity) && _entitiesSet.Add(entity)) {
                _entities.Add(entity);
                _entitiesCache = null;
            }
        }

        internal void HandleEntity(Entity entity, int index, IComponent previousComponent, IComponent newComponent) {
            bool matches = _matcher.Matches(entity);
            bool contains = _entitiesSet.Contains(entity);
            if(matches && !contains) {
                _entitiesSet.Add(entity);
                _entities.Add(entity);
                _entitiesCache = null;
                if(OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
            } else if(!matches && contains) {
                _entitiesSet.Remove(entity);
                _entities.Remove(entity);
                _entitiesCache = null;
                if(OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
            } else if(matches && previousComponent != null && newComponent != null) {
                if(OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
                if(OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
            }
        }

        internal void RemoveAllEventHandlers() {
            OnEntityAdded = null;
            OnEntityRemoved = null;
        }
    }
}
