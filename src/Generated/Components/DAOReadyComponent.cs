// Generated for DAOReadyComponent (input context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        static readonly DAOReadyComponent dAOReadyComponent = new DAOReadyComponent();

        public bool isDAOReady {
            get { return HasComponent(InputComponentsLookup.DAOReady); }
            set {
                if(value != isDAOReady) {
                    // Setting isDAOReady to true on an input entity adds the shared marker; a
                    // second true changes nothing because the setter compares first.
                    if(value) AddComponent(InputComponentsLookup.DAOReady, dAOReadyComponent);
                    else RemoveComponent(InputComponentsLookup.DAOReady);
                }
            }
        }

        /// <summary>
        /// Returns the same entity, so the flag can be set inline while the entity is created.
        /// </summary>
        public Entity IsDAOReady(bool value) {
            isDAOReady = value;
            return this;
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherDAOReady;

    public static IMatcher DAOReady {
        get {
            // Cached matcher for collectors that wait for the ready event.
            if(_matcherDAOReady == null) _matcherDAOReady = Matcher.AllOf(InputComponentsLookup.DAOReady);
            return _matcherDAOReady;
        }
    }
}
