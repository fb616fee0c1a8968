// Generated for SavedPositionComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// Returns the component holding both saved fields; reading it when absent leaves the cast
        /// with no valid component.
        /// </summary>
        public SavedPositionComponent savedPosition { get { return (SavedPositionComponent)GetComponent(GameComponentsLookup.SavedPosition); } }
        public bool hasSavedPosition { get { return HasComponent(GameComponentsLookup.SavedPosition); } }

        /// <summary>
        /// Position and rotation are stored together; Vector3 and Quaternion are structs, so the
        /// values are copied here, and later edits to the caller's variables leave the saved pose
        /// unchanged.
        /// </summary>
        public Entity AddSavedPosition(Vector3 newPosition, Quaternion newRotation) {
            var component = new SavedPositionComponent();
            component.position = newPosition;
            component.rotation = newRotation;
            return AddComponent(GameComponentsLookup.SavedPosition, component);
        }

        /// <summary>
        /// Both values are always required; to change only the position, pass the current
        /// savedPosition.rotation back in so the rotation is kept.
        /// </summary>
        public Entity ReplaceSavedPosition(Vector3 newPosition, Quaternion newRotation) {
            var component = new SavedPositionComponent();
            component.position = newPosition;
            component.rotation = newRotation;
            return ReplaceComponent(GameComponentsLookup.SavedPosition, component);
        }

        /// <summary>
        /// Removes the whole saved pose; position and rotation cannot be removed separately.
        /// </summary>
        public Entity RemoveSavedPosition() {
            return RemoveComponent(GameComponentsLookup.SavedPosition);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherSavedPosition;

    public static IMatcher SavedPosition {
        get {
            // Cached after the first access and reused.
            if(_matcherSavedPosition == null) _matcherSavedPosition = Matcher.AllOf(GameComponentsLookup.SavedPosition);
            return _matcherSavedPosition;
        }
    }
}
