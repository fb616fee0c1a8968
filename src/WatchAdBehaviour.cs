/*
 * Opens the ad confirmation popup and plays rewarded ads. OpenConfirmationPopup and the
 * coin-amount WatchAd first run and clear the one-shot onWatchAdImmediate action. The coin-amount
 * WatchAd gives those coins on success and reports the result to callback. The handler overload
 * reports false at once when no ad is ready; otherwise it blocks the UI while the ad plays.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WatchAdBehaviour : MonoBehaviour
{
    public System.Action<bool> callback;

    public System.Action onWatchAdImmediate;

    public bool isInteractable = true;

    public void OpenConfirmationPopup(int coinAmountForPopup = -1)
    {
        if(!isInteractable)
        {
            return;
        } 

        if(onWatchAdImmediate != null)
        {
            onWatchAdImmediate();
            onWatchAdImmediate = null;
        }

        GameObject popup = Singleton<PopupManager>.Instance.GetPopup("PopupConfirmAdWatch");
        if(popup != null)
        {
            PopupConfirmAdWatchController pcawc = popup.GetComponent<PopupConfirmAdWatchController>();
            if(pcawc != null)
            {
                // -1 is the default for no amount given, in which case the flying-ad coin amount
                // is shown instead.
                if(coinAmountForPopup == -1)
                {
                    pcawc.Init(Singleton<AdCoinsManager>.Instance.GetCoinsForFlyingAd());
                } else 
                {
                    pcawc.Init(coinAmountForPopup);
                }

                pcawc.ToggleVisibility();
            }
        }
    }

    public void WatchAd(int coinsAmount)
    {
        if(onWatchAdImmediate != null)
        {
            onWatchAdImmediate();
            onWatchAdImmediate = null;
        }

        WatchAd((bool success) => 
        {
            if(success)
            {
                Singleton<PlayerManager>.Instance.GiveCoins(coinsAmount);
            }

            if(callback != null)
            {
                callback(success);
            }
        });
    }

    public void WatchAd()
    {
        // Reads coins_per_ad from the Config rows; int.Parse throws if that value is not an
        // integer string.
        WatchAd(int.Parse(Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "coins_per_ad")).value));
    }

    public void WatchAd(System.Action<bool> onWatchingAddHandler)
    {
        if (!Singleton<AdManager>.Instance.IsReady())
        {
            // When a handler is given, it takes the result in place of callback. The coin-amount
            // overload's handler forwards to callback itself, so callback hears the result once
            // either way.
            if (onWatchingAddHandler != null)
            {
                onWatchingAddHandler(false);
            }
            else if (callback != null)
            {
                callback(false);
            }
            return;
        }

        // Toggled again in the result callback, so the UI stays blocked until the ad reports back.
        Util.ToggleBlockUI();

        Singleton<AdManager>.Instance.RewardWithAd((result) =>
        {
            if (onWatchingAddHandler != null)
            {
                onWatchingAddHandler(result);
            }
            else if (callback != null)
            {
                callback(result);
            }

            Util.ToggleBlockUI();
        });
    }
}
