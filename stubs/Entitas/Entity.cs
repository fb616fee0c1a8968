// Stand-in for the Entitas ECS library: an entity holds its components by index and tells its
// context about every change. The generated members for each component live in src/Generated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public partial class Entity {

        /// Counts up per context from 0; the game uses it as a unique item id.
        internal readonly int _creationIndex;

        readonly Context _context;
        readonly IComponent[] _components;
        readonly HashSet<object> _owners = new HashSet<object>();
        bool _isEnabled = true;

        internal Entity(Context context, int creationIndex, int totalComponents) {
            _context = context;
            _creationIndex = creationIndex;
            _components = new IComponent[totalComponents];
        }

        internal ContextInfo contextInfo { get { return _context.contextInfo; } }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        public IComponent GetComponent(int index) {
            if(_components[index] == null) {
                throw new InvalidOperationException(this + " has no " + contextInfo.componentNames[index] + ".");
            }
            return _components[index];
        }

        public Entity AddComponent(int index, IComponent component) {
            CheckEnabled("add " + contextInfo.componentNames[index]);
            if(_components[index] != null) {
                throw new InvalidOperationException(this + " already has " + contextInfo.componentNames[index] + ".");
            }
            _components[index] = component;
            _context.ComponentChanged(this, index, null, component);
            return this;
        }

        /// Adds the component when the entity does not have it yet.
        public Entity ReplaceComponent(int index, IComponent component) {
            CheckEnabled("replace " + contextInfo.componentNames[index]);
            var previousComponent = _components[index];
            _components[index] = component;
            _context.ComponentChanged(this, index, previousComponent, component);
            return this;
        }

        public Entity RemoveComponent(int index) {
            CheckEnabled("remove " + contextInfo.componentNames[index]);
            var previousComponent = GetComponent(index);
            _components[index] = null;
            _context.ComponentChanged(this, index, previousComponent, null);
            return this;
        }

        /// Called by the context on destruction: every component is removed, so groups drop the
        /// entity and has/is members read false afterwards.
        internal void Destroy() {
            for(int i = 0; i < _components.Length; i++) {
                if(_components[i] != null) RemoveComponent(i);
            }
            _isEnabled = false;
        }

        public void Retain(object owner) {
            if(!_owners.Add(owner)) throw new InvalidOperationException(this + " is already retained by " + owner + ".");
        }

        public void Release(object owner) {
            if(!_owners.Remove(owner)) throw new InvalidOperationException(this + " is not retained by " + owner + ".");
        }

        void CheckEnabled(string action) {
            if(!_isEnabled) throw new InvalidOperationException("Cannot " + action + " on destroyed " + this + ".");
        }

        public override string ToString() {
            var names = _components.Select((c, i) => c == null ? null : contextInfo.componentNames[i]).Where(n => n != null);
            return "Entity_" + _creationIndex + "(" + string.Join(", ", names) + ")";
        }
    }
}
