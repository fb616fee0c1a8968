// Stand-in for the Entitas ECS library: a context creates and destroys entities, keeps its groups
// up to date and holds its entity indices. Generated members for components live in src/Generated.
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public partial class Context {

        public readonly ContextInfo contextInfo;

        readonly int _totalComponents;
        readonly List<Entity> _entities = new List<Entity>();
        readonly Dictionary<IMatcher, Group> _groups = new Dictionary<IMatcher, Group>();
        readonly List<Group>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        int _creationIndex;

        public Context(int totalComponents, ContextInfo contextInfo) {
            _totalComponents = totalComponents;
            this.contextInfo = contextInfo;
            _groupsForIndex = new List<Group>[totalComponents];
        }

        public Entity CreateEntity() {
            var entity = new Entity(this, _creationIndex++, _totalComponents);
            _entities.Add(entity);
            return entity;
        }

        /// Removes every component (groups and indices drop the entity), then the entity itself.
        public void DestroyEntity(Entity entity) {
            entity.Destroy();
            _entities.Remove(entity);
        }

        public void DestroyAllEntities() {
            foreach(var entity in _entities.ToArray()) DestroyEntity(entity);
        }

        /// One group per matcher; it starts with the entities that already match.
        public Group GetGroup(IMatcher matcher) {
            Group group;
            if(!_groups.TryGetValue(matcher, out group)) {
                group = new Group(matcher);
                foreach(var entity in _entities) group.HandleEntitySilently(entity);
                _groups.Add(matcher, group);
                foreach(var index in matcher.indices) {
                    if(_groupsForIndex[index] == null) _groupsForIndex[index] = new List<Group>();
                    _groupsForIndex[index].Add(group);
                }
            }
            return group;
        }

        public Collector CreateCollector(IMatcher matcher, GroupEvent groupEvent) {
            return new Collector(GetGroup(matcher), groupEvent);
        }

        /// Later GetGroup calls build new groups; the old ones stop changing and lose their handlers.
        public void ClearGroups() {
            foreach(var group in _groups.Values) group.RemoveAllEventHandlers();
            _groups.Clear();
            for(int i = 0; i < _groupsForIndex.Length; i++) _groupsForIndex[i] = null;
        }

        public void AddEntityIndex(string name, IEntityIndex entityIndex) {
            _entityIndices.Add(name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            IEntityIndex entityIndex;
            if(!_entityIndices.TryGetValue(name, out entityIndex)) {
                throw new System.InvalidOperationException(contextInfo.name + " context has no entity index " + name + ".");
            }
            return entityIndex;
        }

        public void DeactivateAndRemoveEntityIndices() {
            foreach(var entityIndex in _entityIndices.Values) entityIndex.Deactivate();
            _entityIndices.Clear();
        }

        /// Destroys all entities and restarts creation indices at 0.
        public void Reset() {
            DestroyAllEntities();
            _creationIndex = 0;
        }

        internal void ComponentChanged(Entity entity, int index, IComponent previousComponent, IComponent newComponent) {
            var groups = _groupsForIndex[index];
            if(groups == null) return;
            // Copied, because a handler may create a group for the same index.
            foreach(var group in groups.ToArray()) group.HandleEntity(entity, index, previousComponent, newComponent);
        }
    }
}
