/*
 * Each time the object is enabled, it waits lifeTime seconds and then slides up by goOutOffset
 * with a DOTween move. When the move completes, the object can deactivate itself, and it returns
 * to its starting local position so the next enable begins from the same place. Disabling the
 * object cancels the pending wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DismissAnimationBehaviour : MonoBehaviour
{
    public float lifeTime = 2.15f;
    public float animationDuration = 0.19f;
    public float goOutOffset = 69f;
    public bool deactivateGameObjectOnFinish = true;
    public Ease animationEase = Ease.OutBack;

    void OnEnable()
    {
        StartCoroutine(DismissAfterTime());
    }

    void OnDisable()
    {
        // This cancels only the timed dismissal. A move already started by Dismiss keeps running,
        // because DOTween tweens are not coroutines.
        StopAllCoroutines();
    }

    IEnumerator DismissAfterTime()
    {
        yield return new WaitForSeconds(lifeTime);

        Dismiss();
    }

    public void Dismiss()
    {
        Vector3 originalLocalPosition = transform.localPosition;
        // The target is computed in local space. For example, y 10 with an offset of 69 ends at
        // 79.
        float amount = transform.localPosition.y + goOutOffset;
        transform.DOLocalMoveY(amount, animationDuration).SetEase(animationEase).OnComplete(() =>
        {
            if (deactivateGameObjectOnFinish)
            {
                gameObject.SetActive(false);
            }

            transform.localPosition = originalLocalPosition;
        });
    }
}
