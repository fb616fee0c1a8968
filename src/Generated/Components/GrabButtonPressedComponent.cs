// Generated for GrabButtonPressedComponent (input context).
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Shared marker instance added whenever the grab flag is turned on.
        /// </summary>
        static readonly GrabButtonPressedComponent grabButtonPressedComponent = new GrabButtonPressedComponent();

        public bool isGrabButtonPressed {
            // The index comes from InputComponentsLookup rather than GameComponentsLookup, so this
            // flag uses the input lookup's numbering.
            get { return HasComponent(InputComponentsLookup.GrabButtonPressed); }
            set {
                // The state is compared first, so a held flag is added only once and a cleared
                // flag is not removed again.
                if(value != isGrabButtonPressed) {
                    if(value) AddComponent(InputComponentsLookup.GrabButtonPressed, grabButtonPressedComponent);
                    else RemoveComponent(InputComponentsLookup.GrabButtonPressed);
                }
            }
        }

        public Entity IsGrabButtonPressed(bool value) {
            isGrabButtonPressed = value;
            return this;
        }
    }
}

public static partial class InputMatcher {

    static IMatcher _matcherGrabButtonPressed;

    /// <summary>
    /// Lives in InputMatcher and is built from the same input index. It is cached after the first
    /// access.
    /// </summary>
    public static IMatcher GrabButtonPressed {
        get {
            if(_matcherGrabButtonPressed == null) _matcherGrabButtonPressed = Matcher.AllOf(InputComponentsLookup.GrabButtonPressed);
            return _matcherGrabButtonPressed;
        }
    }
}
