// Generated for CanvasComponent (game context).
using UnityEngine;
using Entitas;

namespace Entitas {

    public partial class Entity {

        /// <summary>
        /// The getter casts whatever is stored under the Canvas index, and each Add and Replace
        /// builds a fresh CanvasComponent for the value given.
        /// </summary>
        public CanvasComponent canvas { get { return (CanvasComponent)GetComponent(GameComponentsLookup.Canvas); } }
        public bool hasCanvas { get { return HasComponent(GameComponentsLookup.Canvas); } }

        public Entity AddCanvas(Canvas newValue) {
            var component = new CanvasComponent();
            component.value = newValue;
            return AddComponent(GameComponentsLookup.Canvas, component);
        }

        public Entity ReplaceCanvas(Canvas newValue) {
            var component = new CanvasComponent();
            component.value = newValue;
            return ReplaceComponent(GameComponentsLookup.Canvas, component);
        }

        public Entity RemoveCanvas() {
            return RemoveComponent(GameComponentsLookup.Canvas);
        }
    }

    public partial class Context {

        /// <summary>
        /// GetSingleEntity on the Canvas group yields null when no entity has a canvas, and
        /// hasCanvas below relies on that null.
        /// </summary>
        public Entity canvasEntity { get { return GetGroup(GameMatcher.Canvas).GetSingleEntity(); } }
        /// <summary>
        /// This goes through canvasEntity, so with no canvas entity it dereferences null; check
        /// hasCanvas first.
        /// </summary>
        public CanvasComponent canvas { get { return canvasEntity.canvas; } }
        public bool hasCanvas { get { return canvasEntity != null; } }

        public Entity SetCanvas(Canvas newValue) {
            // A second canvas entity is refused, which keeps the single-entity rule.
            if(hasCanvas) {
                throw new System.InvalidOperationException("Cannot set Canvas: " + canvasEntity + " already has it.");
            }
            // Creates the carrier entity itself, so callers need no entity of their own.
            return CreateEntity().AddCanvas(newValue);
        }
    }
}

public static partial class GameMatcher {

    static IMatcher _matcherCanvas;

    public static IMatcher Canvas {
        get {
            // The matcher is built on the first read and cached, so every later read returns the
            // same instance.
            if(_matcherCanvas == null) _matcherCanvas = Matcher.AllOf(GameComponentsLookup.Canvas);
            return _matcherCanvas;
        }
    }
}
