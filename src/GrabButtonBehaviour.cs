/*
 * The grab button. A pointer press may advance the tutorial and send analytics at steps 1 and 4,
 * then emits an input entity flagged as a grab press. StartMinigame emits the same input without
 * tutorial handling. The button animates as pressed when the falling phase starts and returns to
 * normal when moving starts.
 */
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GrabButtonBehaviour : MonoBehaviour, IPointerDownHandler, IFallingPhaseListener, IMovingPhaseListener
{
    [SerializeField] Animator _animator;

    GameObject PopupChargeCoinsPerPlay;
    PopupChargeCoinsPerPlayController pcpc;

    GameObject currencies;

    bool flagSent = false;

    public void FallingPhase()
    {
        if (AudioManager.Instance != null) {
            AudioManager.Instance.PlaySfx("ButtonMachine");
        }
        _animator.Play("Pressed");
        
    }

    public void MovingPhase()
    {
        _animator.Play("Normal");
    }

    private void Awake()
    {
        // Replaces the serialized animator with the one on this object.
        _animator = gameObject.GetComponent<Animator>();
    }

    void Start(){
        // This component has no EntityLink, so its phase listeners sit on a new game entity
        // created here.
        Contexts.sharedInstance.game.CreateEntity().AddFallingPhaseListener(this).
                                             AddMovingPhaseListener(this);
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        
        if (!Singleton<PlayerManager>.Instance.IsTutorialDone()) {
            if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 1) {
                Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_GRAB_BUTTON_PRESSED");
                Singleton<PlayerManager>.Instance.AdvanceTutorialStep();
            }

            // This check reads the step again after the first check may have advanced it.
            // Analytics is sent before advancing at step 1 and after advancing at step 4.
            if (Singleton<PlayerManager>.Instance.GetTutorialStep() == 4) {
                Singleton<PlayerManager>.Instance.AdvanceTutorialStep();
                Singleton<AnalyticsManager>.Instance.TutorialSteps("TUTORIAL_GRAB_BUTTON_SECOND_EGG_PRESSED");
            }
        }

        // The press is emitted in every case, after any tutorial step change.
        Contexts.sharedInstance.input.CreateEntity().IsGrabButtonPressed(true);
    }

    

    public void StartMinigame()
    {
        Contexts.sharedInstance.input.CreateEntity().IsGrabButtonPressed(true);
    }

}
