/*
 * Hosts the Entitas systems that run the claw machine minigame. Awake sets up the shared contexts
 * and their entity indices and blocks saving. Start waits for InitializationManager, gives the
 * canvas to the game context, then builds and initializes the systems. It next marks the steering
 * stick and finally flags the DAO as ready with an input entity. After that, Update runs Execute
 * and Cleanup each frame, OnDestroy tears the systems down, and ResetMinigame empties all three
 * contexts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entitas;

public class GameController : MonoBehaviour {
    Systems _systems;
    Contexts _contexts;

    [SerializeField] Canvas _canvas;
    [SerializeField] Transform _clawSpawnPoint;
    [SerializeField] BoxCollider2D _collider;
    [SerializeField] Transform _canvasElementsContainer;
    [SerializeField] LayerMask _usableItemsMask;
    [SerializeField] CurrenciesController _currenciesController;
    [SerializeField] RectTransform _stick;

    void Awake () {
        _contexts = Contexts.sharedInstance;

        _contexts.SetAllContexts ();
        _contexts.AddEntityIndices ();

        // No snapshot of the machine until its items are back (SaveMachineContentSystem allows it again).
        PlayerManager.Instance.SaveAllowed = false;
    }

    IEnumerator Start () {
        while (!Singleton<InitializationManager>.Instance.IsReady ()) {
            yield return null;
        }

        _contexts.game.SetCanvas (_canvas);

        _systems = createSystems (_contexts);
        _systems.Initialize ();

        // The stick's place on the screen splits touches into left and right steering.
        _contexts.input.isStickUsed = true;
        _contexts.input.stickUsedEntity.AddViewportPosition (Camera.main.ScreenToViewportPoint (_stick.position));

        // The flag entity is created only after Initialize, so every system already exists when it
        // appears.
        Contexts.sharedInstance.input.CreateEntity ().IsDAOReady (true);

    }

    void Update () {
        // Systems exist only once Start has passed the initialization wait, so frames before that
        // do nothing.
        if (_systems == null) { return; }
        _systems.Execute ();
        // Cleanup follows Execute, so cleanup systems run after every system has handled this
        // frame.
        _systems.Cleanup ();
    }

    void OnDestroy () {
        if (_systems != null) { _systems.TearDown (); }
    }

    public void ResetMinigame () {
        // Views are unlinked from their entities first, while those entities still exist.
        Group entityGroup = _contexts.game.GetGroup (GameMatcher.View);

        foreach (var entity in entityGroup.GetEntities ()) {

            EntityLink _entityLink = entity.view.value.gameObject.GetEntityLink ();
            if (_entityLink != null) {
                _entityLink.Unlink ();
            }
        }

        _contexts.game.DeactivateAndRemoveEntityIndices ();
        _contexts.input.DeactivateAndRemoveEntityIndices ();
        _contexts.pools.DeactivateAndRemoveEntityIndices ();

        _contexts.game.ClearGroups ();
        _contexts.input.ClearGroups ();
        _contexts.pools.ClearGroups ();

        // Reactive systems drop the entities they have already collected and stop collecting, so
        // the entities destroyed below are not queued for processing.
        _systems.ClearReactiveSystems ();
        _systems.DeactivateReactiveSystems ();

        _contexts.game.DestroyAllEntities ();
        _contexts.input.DestroyAllEntities ();
        _contexts.pools.DestroyAllEntities ();

        // Reset runs last, on contexts that are already empty.
        _contexts.game.Reset ();
        _contexts.input.Reset ();
        _contexts.pools.Reset ();
    }


    Systems createSystems (Contexts contexts) {
        // Systems run in the order added: input first, then machine loading and spawning, then
        // claw and item logic, then listener notifications, with view and entity destruction last.
        return new Feature ("Systems")

           .Add (new EmitInputSystem (contexts))
            .Add (new CreatePlayerSystem (contexts))
 #region Create machine
            .Add (new LoadMachineContentSystem (contexts))
            .Add (new DeactivateMachineColliderSystem (contexts, _collider))
            .Add (new ActivateMachineColliderSystem (contexts, _collider))
            .Add (new SpawnMachineContentSystem (contexts))
            .Add (new AddViewSystem (contexts, _canvasElementsContainer))
 #endregion

 #region Claw

            .Add (new PlaceClawInSpawnPointSystem (contexts, _clawSpawnPoint))
            .Add (new PlaceItemsInSpawnPointSystem (contexts))
 #endregion

 #region Items

            .Add (new UseOnTouchBeganSystem (contexts, _usableItemsMask))
            .Add (new UsePinataSystem (contexts, _currenciesController))
            .Add (new SetFallingPhaseSystem (contexts))
            .Add (new ClawMovementSystem (contexts))
            .Add (new ProcessGrabbedSystem (contexts))
            .Add (new ProcessRewardPhaseSystem (contexts))
            .Add (new ProcessGrabbedPinataSystem (contexts))
            .Add (new RenderPositionSystem (contexts))
            .Add (new SaveMachineContentSystem (contexts))
            .Add (new LifeTimeSystem (contexts))
            .Add (new ConsumeItemWithUsesSystem (contexts))

 #endregion

            .Add (new NotifyTouchStationaryListenersSystem (contexts))
            .Add (new NotifyTouchMovedListenersSystem (contexts))
            .Add (new NotifyTouchEndedListenersSystem (contexts))
            .Add (new NotifyGrabButtonPressedListenersSystem (contexts))
            .Add (new NotifyGrabbingPhaseListenersSystem (contexts))
            .Add (new NotifyReturningPhaseListenersSystem (contexts))
            .Add (new NotifyFallingPhaseListenersSystem (contexts))
            .Add (new NotifyMovingPhaseListenersSystem (contexts))
            .Add (new NotifyInteractivePhaseListenersSystem (contexts))
            .Add (new DestroyViewSystem (contexts))
            .Add (new DestroyEntitySystem (contexts));

    }
}
