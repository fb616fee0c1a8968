/*
 * Turns the first touch of each frame into short-lived input entities. Execute creates
 * touch-began, stationary, moved and ended entities from the touch's phase and movement. Cleanup
 * destroys every entity in those four groups, so each one lasts only until cleanup, long enough
 * for reactive systems to collect it.
 */
using Entitas;
using UnityEngine;

public class EmitInputSystem : IExecuteSystem, ICleanupSystem {
    readonly private Context _context;

    private readonly Group _touchBegan;
    private readonly Group _touchEnded;
    private readonly Group _touchMoved;
    private readonly Group _touchStationary;

    /// <summary>
    /// Movement threshold in screen pixels: a frame delta shorter than this counts as stationary.
    /// </summary>
    private float minMagnitude = 10;

    public EmitInputSystem(Contexts contexts) {
        _context = contexts.input;

        _touchBegan = _context.GetGroup(InputMatcher.TouchBegan);
        _touchEnded = _context.GetGroup(InputMatcher.TouchEnded);
        _touchMoved = _context.GetGroup(InputMatcher.TouchMoved);
        _touchStationary = _context.GetGroup(InputMatcher.TouchStationary);
    }

    public void Execute() {
        int touchCount = Input.touchCount;

        if (touchCount <= 0) {
            return;
        }

        // Only touch index 0 is read, even when more fingers are down.
        for (int i = 0; i < 1; i++) {
            Touch touch = Input.GetTouch(i);

            if (touch.phase == TouchPhase.Began) {
                Entity entity = _context.CreateEntity();
                entity.AddTouchBegan(touch.position);
            }

            // A touch that moves fewer than 10 pixels this frame is reported as stationary, not
            // moved. For example, a delta of (3,4) has magnitude 5 and yields a TouchStationary
            // entity. This also applies to a Began or Ended touch, which then gets two entities.
            if (touch.phase == TouchPhase.Stationary || touch.deltaPosition.magnitude < minMagnitude) {
                Entity entity = _context.CreateEntity();
                entity.AddTouchStationary(touch.position);
            }
            else if (touch.phase == TouchPhase.Moved) {
                Entity entity = _context.CreateEntity();
                entity.AddTouchMoved(touch.position);
            }

            if (touch.phase == TouchPhase.Ended) {
                Entity entity = _context.CreateEntity();
                entity.AddTouchEnded(touch.position);
            }
        }
    }

    public void Cleanup() {
        Entity[] began = _touchBegan.GetEntities();
        foreach (Entity entity in began) {
            _context.DestroyEntity(entity);
        }

        Entity[] ended = _touchEnded.GetEntities();
        foreach (Entity entity in ended) {
            _context.DestroyEntity(entity);
        }

        Entity[] moved = _touchMoved.GetEntities();
        foreach (Entity entity in moved) {
            _context.DestroyEntity(entity);
        }

        Entity[] stationary = _touchStationary.GetEntities();
        foreach (Entity entity in stationary) {
            _context.DestroyEntity(entity);
        }
    }
}
