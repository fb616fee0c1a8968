/*
 * Shows the player's coin and gem amounts and animates their changes. Start waits for
 * initialization, sets both labels, then follows the player manager's change events. A change
 * tweens the label number to the new amount over one second, and each tween update may launch a
 * flying icon with a sound until a capped budget is spent. Icons are prefab clones under the
 * canvas that fly from the last stored start position along a curve to the label, then are
 * destroyed.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CurrenciesController : MonoBehaviour {

    [SerializeField] private Transform _canvas;
    [SerializeField] private Text coins;
    [SerializeField] private Transform coinsTransform;

    [SerializeField] private Text premiumCurrency;
    [SerializeField] private Transform gemsTransform;
    
    [SerializeField] private RectTransform coinPrefab;
    [SerializeField] private RectTransform gemPrefab;

    

    [Header("Flying animation stuff")]
    [SerializeField] private Transform auxTransform;
    [SerializeField] List<GameObject> curveMidPoints;
    Transform fromFlyingCurrencyTransform;
    Vector3 fromFlyingCurrencyPosition;

    const int currenciesFlyingAmountLimit = 66;

    int currentAnimationCounter;

    [SerializeField] private float waitingTimeForUsingAux=0.3f;

    /// <summary>
    /// Polls once per frame, so the labels and event subscriptions happen only after the
    /// initialization manager is ready.
    /// </summary>
    IEnumerator Start () {
        while(!Singleton<InitializationManager>.Instance.IsReady()){
            yield return null;
        }
        // The first values are shown without flying icons.
        _ChangeCoinsLabel(Singleton<PlayerManager>.Instance.GetCoins(), false);
        _ChangePremiumCurrencyLabel(Singleton<PlayerManager>.Instance.GetPremiumCurrency(), false);
        Singleton<PlayerManager>.Instance.OnChangeCoins += ChangeCoinsLabel;
        Singleton<PlayerManager>.Instance.OnChangePremiumCurrency += ChangePremiumCurrencyLabel;
    }

    void OnDestroy () {
        // The player manager outlives the scene, so the labels of a destroyed bar leave its events.
        if (Singleton<PlayerManager>.Instance != null) {
            Singleton<PlayerManager>.Instance.OnChangeCoins -= ChangeCoinsLabel;
            Singleton<PlayerManager>.Instance.OnChangePremiumCurrency -= ChangePremiumCurrencyLabel;
        }
    }
    
    public void AddCurrencies(){
        Util.OpenStore();
    }

    void _ChangeCoinsLabel(int amount, bool withFlyingAnimation = true){
        AnimateChangeInCurrency(coins, amount, 1f, Currencies.COIN, withFlyingAnimation);
    }

     /// <summary>
     /// These two handlers match the signatures of OnChangeCoins and OnChangePremiumCurrency, and
     /// always animate icons.
     /// </summary>
     void ChangeCoinsLabel(int amount){
        AnimateChangeInCurrency(coins, amount, 1f, Currencies.COIN, true);
    }

    void _ChangePremiumCurrencyLabel(int amount, bool withFlyingAnimation = true){
        AnimateChangeInCurrency(premiumCurrency, amount, 1f, Currencies.GEM, withFlyingAnimation);
    }

    void ChangePremiumCurrencyLabel(int amount, int oldAmount){
        AnimateChangeInCurrency(premiumCurrency, amount, 1f, Currencies.GEM, true);
    }

    void AnimateChangeInCurrency(Text text, int amount, float time=1f, Currencies currency = Currencies.COIN, bool shouldAnimateFlyingStuff = true){
        Sequence s = DOTween.Sequence();

        // The label text must parse as an integer or int.Parse throws. The icon budget is the
        // increase capped at 66: going from 100 to 130 allows 30 icons, from 100 to 500 allows 66,
        // and a decrease gives zero or less, so no icons.
        int amountOfCoins = Math.Min(amount - int.Parse(text.text), currenciesFlyingAmountLimit);

        // The getter reads the label's current value as the tween start and the setter writes each
        // intermediate integer back. Each setter call can launch one icon while the budget lasts.
        s.Insert(0, DOTween.To(() => { return int.Parse(text.text); }, 
                                x => {
                                        // Icons start from fromFlyingCurrencyPosition, whichever
                                        // position was last set through the two setters below.
                                        if (shouldAnimateFlyingStuff && amountOfCoins > 0) {
                                            AnimateFlyingCurrencies(currency);
                                            amountOfCoins--;

                                            if (AudioManager.Instance != null) {
                                                AudioManager.Instance.PlaySfx("CoinEarned");
                                            }
                                         }

                                        text.text = x.ToString();
                                     }
                            , amount, time));

        // Completion zeroes currentAnimationCounter, which counts icons launched since then.
        s.OnComplete(()=>{
            fromFlyingCurrencyTransform = null;
            currentAnimationCounter = 0;
        });
    }
    
    public void SetFromFlyingCurrencyTransform(Transform t, bool startAnimationImmediately = true, Currencies currency = Currencies.COIN, 
                                                Action onAnimationComplete = null){
        // Only the position is copied, as a Vector3 value, so moving t afterwards does not affect
        // the icons.
        fromFlyingCurrencyPosition = t.position;

        if (startAnimationImmediately) {
            AnimateFlyingCurrencies(currency, onAnimationComplete);
        }
    }

    public void SetFromFlyingCurrencyPosition(Vector3 p, bool startAnimationImmediately = true, Currencies currency = Currencies.COIN,
                                                System.Action onAnimationComplete = null){
        fromFlyingCurrencyPosition = p;

        if (startAnimationImmediately) {
            AnimateFlyingCurrencies(currency, onAnimationComplete);
        }
    }

    public void AnimateFlyingCurrencies(Currencies currency = Currencies.COIN, System.Action onAnimationComplete = null){
        currentAnimationCounter++;  

        float flyingMaximumTime = 0.75f;

        GameObject currencyToAnimate = null;
        Transform toFlyingCurrencyTransform = null;


        // Any other currency value creates no icon and no tween, so onAnimationComplete is not
        // invoked.
        if (currency == Currencies.COIN){

            RectTransform currencyClone = Instantiate(coinPrefab, fromFlyingCurrencyPosition, Quaternion.identity, _canvas);
            currencyClone.position = fromFlyingCurrencyPosition;

            currencyToAnimate = currencyClone.gameObject;

            toFlyingCurrencyTransform = coinsTransform;

        } else if (currency == Currencies.GEM){

            RectTransform currencyClone = Instantiate(gemPrefab, fromFlyingCurrencyPosition, Quaternion.identity, _canvas);

            currencyToAnimate = currencyClone.gameObject;

            toFlyingCurrencyTransform = gemsTransform;
        }

        if (currencyToAnimate != null) {
            Vector3[] path = new Vector3[3];
            
            path[0] = currencyToAnimate.transform.position;

            // curveMidPoints must be non-empty; the integer Random.Range excludes its upper bound,
            // so any index from 0 to Count-1 can be picked.
            path[1] = curveMidPoints[UnityEngine.Random.Range(0, curveMidPoints.Count)].transform.position;

            // The label's position is read once, when the flight starts.
            path[2] = toFlyingCurrencyTransform.position;

            // The three points form a CatmullRom curve that the icon follows in 0.75 s.
            currencyToAnimate.transform.DOPath(path, flyingMaximumTime, PathType.CatmullRom, PathMode.Full3D)
                                            .SetEase(Ease.InOutQuad)
                                            .OnComplete(()=>{
                                                // The caller's callback runs before the icon is
                                                // destroyed.
                                                if (onAnimationComplete != null) {
                                                    onAnimationComplete.Invoke();
                                                }

                                                if (currencyToAnimate != null) {
                                                    Destroy(currencyToAnimate);
                                                }
                                            });
        }
        
    }
}
