// Generated for GrabbedComponent (game context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared marker instance referenced by every grabbed entity.
        /// </summary>
        static readonly GrabbedComponent grabbedComponent = new GrabbedComponent();

        public bool isGrabbed {
            get { return HasComponent(GameComponentsLookup.Grabbed); }
            set {
                // Adds or removes only when the requested state differs from the current one, so
                // setting true twice still leaves exactly one component.
                if(value != isGrabbed) {
                    if(value) AddComponent(GameComponentsLookup.Grabbed, grabbedComponent);
                    else RemoveComponent(GameComponentsLookup.Grabbed);
                }
            }
        }

        public Entity IsGrabbed(bool value) {
            isGrabbed = value;
            return this;
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherGrabbed;

    /// <summary>
    /// Cached AllOf matcher on the Grabbed index, built on first read.
    /// </summary>
    public static IMatcher Grabbed {
        get {
            if(_matcherGrabbed == null) _matcherGrabbed = Matcher.AllOf(GameComponentsLookup.Grabbed);
            return _matcherGrabbed;
        }
    }
}
