/*
 * Grabs an item with the claw. Init registers this component for the grabbing phase and stores the
 * grabbing point on the entity. In that phase it scans a circle of grabRange around the point and
 * takes the first linked item entity. That item is made kinematic, tweened to the point over 0.3 s
 * and flagged grabbed at the same moment. After 0.8 s the entity moves from the grabbing to the
 * returning phase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using DG.Tweening;

public class GrabBehaviour : BaseBehaviour, IGrabbingPhaseListener
{
    [SerializeField] Transform grabbingPoint;
    [SerializeField] List<string> grabbingIds;

    Collider2D[] _stuff;
    [SerializeField] float grabRange = 0.5f;

    public override void Init()
    {
        _link.entity.AddGrabbingPhaseListener(this).AddGrabbingPosition(grabbingPoint);
        // Init replaces the inspector list, so ids gathered from then on accumulate across grabs.
        grabbingIds = new List<string>();
    }

    public void GrabbingPhase()
    {
        _stuff = Physics2D.OverlapCircleAll(grabbingPoint.position, grabRange);

        List<Entity> entities = new List<Entity>();

        for (int i = 0; i < _stuff.Length; i++)
        {
            var entityLink = _stuff[i].GetComponent<EntityLink>();
            
            if (entityLink != null){
                
                if (entityLink.entity.isItem){
                    entities.Add(entityLink.entity);
                }
            }
        }

        // Only the first item is taken, in the order OverlapCircleAll returns its colliders.
        if (entities.Count > 0){
            grabbingIds.Add(entities[0].entityId.value);
            StartCoroutine(SetGrabbed(entities[0]));
            entities[0].rigidBody2D.value.isKinematic = true;
            entities[0].rigidBody2D.value.DOMove(grabbingPoint.position, 0.3f).SetEase(Ease.OutBack);
        }

        // The returning phase starts whether or not anything was grabbed.
        StartCoroutine(WaitingTime());
    }

    private IEnumerator WaitingTime(){
        yield return new WaitForSeconds(0.8f);
        _link.entity.IsGrabbingPhase(false);
        _link.entity.IsReturningPhase(true);
    }

    IEnumerator SetGrabbed(Entity target)
    {
        yield return new WaitForSeconds(0.3f);
        target.IsGrabbed(true);
    }
}
