/*
 * Turns reward ids into reward popups shown one at a time. RewardPlayer builds one action per
 * reward, runs the first at once and queues the rest in a list shared by all calls. The static
 * PopupBaseController.OnPopupClose event drives ManageRewards, which runs the oldest queued action
 * each time a popup closes. Each call shows its own first reward immediately, so it can appear
 * while an earlier call's rewards are still queued.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardManager: Singleton<RewardManager>
{
    private bool ready;
    PopupGetCoinController popupGetCoin;
    PopupGetGemController popupGetGem;
    List<Action> queue = new List<Action>();

    public RewardManager ()
	{
		
	}

    void Start()
    {
        // Subscribed to a static event, so every popup close in the game advances the queue.
        PopupBaseController.OnPopupClose += ManageRewards;
        
    }

    public void RewardPlayer(string key)
    {
        List<Reward> rewards = Reward.GetRewardsById(key);
        RewardPlayer(rewards);
    }

    public void RewardPlayerRandomAmountOfRewards(string key, int amount = 1)
    {
        List<Reward> rewards = Reward.GetRandomRewardById(key, amount);
        RewardPlayer(rewards);
    }

    void RewardPlayer(List<Reward> rewards)
    {
        // The coin and gem popups have to be registered with PopupManager before any reward is
        // given.
        popupGetCoin = Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>();
        popupGetGem = Singleton<PopupManager>.Instance.GetPopup("PopupGetGem").GetComponent<PopupGetGemController>();
        Debug.Log("Giving away " + rewards.Count + " rewards");
        // rewardShown turns true once a reward action has run, sending every later reward to the queue.
        bool rewardShown = false;
        
        // Example: rewards COINS, HAT, GEMS show the coin popup now, while HAT and GEMS are queued
        // and appear on the next two popup closes.
        foreach (Reward reward in rewards)
        {
            Action action = null;
            // An unknown type creates no action, so it is neither shown nor queued.
            switch (reward.type)
            {
                case "COINS":
                    action = () =>
                        {
                            // Each lambda captures its own iteration's reward, so a queued action
                            // looks up the right item id when it runs later.
                            Coin coin = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", reward.itemId));
                            Debug.Log(popupGetCoin.name);
                            popupGetCoin.Init(coin, false, true);
                        };
                    break;
                case "GEMS":
                    action =  () =>
                    {
                        Gem gem = Gem.Create(DAO.SearchInsideCategoryByField("Items", "Gem", "id", reward.itemId));
                        popupGetGem.Init(gem);
                        // Gems are granted when the action runs, not when it is queued.
                        Singleton<PlayerManager>.Instance.GiveGems(gem.gemsAmount);
                    };
                    break;
                case "TOY":
                    action =  () =>
                    {
                        Toy toy = Toy.Create(DAO.SearchInsideCategoryByField("Items", "Toy", "id", reward.itemId));
                        Singleton<PopupManager>.Instance.GetPopup("PopupCollectEgg").GetComponent<CollectEggController>().GrantToy(toy);
                    };
                    break;
                case "HAT":
                    action =        () =>
                                    {
                                        Hat newHat = Hat.Create(DAO.SearchInsideCategoryByField("Items", "Hat", "id", reward.itemId));
                                        // A hat the player already owns becomes a coin popup built
                                        // from COIN_01 with coinsAmount replaced by the hat's sell
                                        // price.
                                        if (Singleton<PlayerManager>.Instance.HasHat(reward.itemId))
                                        {
                                            Coin sellPrize = Coin.Create(DAO.SearchInsideCategoryByField("Items", "Coin", "id", "COIN_01"));
                                            sellPrize.coinsAmount = newHat.coinsSellPrice;
                                            Singleton<PopupManager>.Instance.GetPopup("PopupGetCoin").GetComponent<PopupGetCoinController>().Init(sellPrize, false, true);
                                        }
                                        else
                                        {
                                            Singleton<PlayerManager>.Instance.GrantHat(reward.itemId);
                                            Singleton<PopupManager>.Instance.GetPopup("PopupGetHat").GetComponent<PopupGetHatController>().Init(newHat);
                                        }
                                    };
                    break;
            }
            if (action != null)
            {
                if (rewardShown)
                {
                    Debug.Log("queuing");
                    queue.Add(action);
                }
                else
                {
                    Debug.Log("Invoking");
                    action.Invoke();
                    rewardShown = true;
                }
            }
        }
    }

    public void DebugButton()
    {
        RewardPlayer("REWARD_DEBUG");
    }

    void ManageRewards()
    {
        Debug.Log(queue.Count);
        if(queue.Count > 0)
        {
            // Invoked before removal, so the queue runs first in, first out.
            queue[0].Invoke();
            queue.RemoveAt(0);
        }
    }
}
