// Generated for StickUsedComponent (input context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Uses the input-context lookup index, and one shared instance serves every entity that
        /// gets the flag.
        /// </summary>
        static readonly StickUsedComponent stickUsedComponent = new StickUsedComponent();

        public bool isStickUsed {
            get { return HasComponent(InputComponentsLookup.StickUsed); }
            set {
                // Compares with the current state so repeated sets make no Add or Remove call.
                if(value != isStickUsed) {
                    if(value) AddComponent(InputComponentsLookup.StickUsed, stickUsedComponent);
                    else RemoveComponent(InputComponentsLookup.StickUsed);
                }
            }
        }

        public Entity IsStickUsed(bool value) {
            isStickUsed = value;
            return this;
        }
    }

    public partial class Context {

        /// <summary>
        /// Takes the single entity of the StickUsed group; the setter below treats a null result as
        /// no entity having the flag.
        /// </summary>
        public Entity stickUsedEntity { get { return GetGroup(InputMatcher.StickUsed).GetSingleEntity(); } }

        public bool isStickUsed {
            // True whenever some entity in this context carries the StickUsed flag.
            get { return stickUsedEntity != null; }
            set {
                var entity = stickUsedEntity;
                // Acts only when the requested state differs from whether a flagged entity exists,
                // so true twice creates just one entity.
                if(value != (entity != null)) {
                    // Turning on creates a new entity only to carry the flag; turning off destroys
                    // that whole entity, not just the flag, so any other components on it go too.
                    if(value) CreateEntity().isStickUsed = true;
                    else DestroyEntity(entity);
                }
            }
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherStickUsed;

    public static IMatcher StickUsed {
        get {
            if(_matcherStickUsed == null) _matcherStickUsed = Matcher.AllOf(InputComponentsLookup.StickUsed);
            // Cached input-context matcher for the StickUsed flag.
            return _matcherStickUsed;
        }
    }
}
