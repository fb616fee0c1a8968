/*
 * Holds the hat catalogue, loaded once InitializationManager reports ready, and answers ownership
 * and price questions against PlayerManager's list of owned hats. Changing hat spawns a
 * CreatePlayer entity for the hat's minigame asset and raises OnNewHatGranted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HatManager : Singleton<HatManager>
{
    public delegate void NewHatGranted(string hatId);
    public event NewHatGranted OnNewHatGranted;

    private List<Hat> hats = new List<Hat>();

    public bool ready = false;

    IEnumerator Start()
    {
        // Polls once per frame; GetHat loads the hats itself if it is asked first.
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }
        Init();
    }

    void Init()
    {
        hats = Hat.GetAllHats();
        ready = true;
    }

    public bool IsReady()
    {
        return ready;
    }

    public Hat GetHat(string id)
    {
        if (!IsReady()) Init();

        foreach (Hat hat in hats)
        {
            if (hat.id == id)
            {
                return hat;
            }
        }

        return null;
    }

    public bool PlayerOwnsThisHat(string hatId)
    {

        List<string> myHats = Singleton<PlayerManager>.Instance.GetOwnedHats();

        if (myHats != null)
        {
            return myHats.IndexOf(hatId) != -1;
        }

        return false;
    }

    public bool IsHatBuyable(string id)
    {
        if (PlayerOwnsThisHat(id))
        {
            return false;
        }

        // A negative buyPrice makes a hat neither buyable nor free, while a price of 0 makes it
        // both; owned hats and unknown ids are neither.
        if (GetHat(id) != null)
        {
            return GetHat(id).buyPrice >= 0;
        }
        else
        {
            return false;
        }

    }

    public bool IsHatFree(string id)
    {
        if (PlayerOwnsThisHat(id))
        {
            return false;
        }

        if (GetHat(id) != null)
        {
            return GetHat(id).buyPrice == 0;
        }
        else
        {
            return false;
        }

    }

    public void ChangeHat(Hat hat)
    {
        // Nothing happens unless PlayerManager accepts the new hat.
        if (Singleton<PlayerManager>.Instance.SetCurrentHat(hat.id))
        {
            Entitas.Contexts.sharedInstance.game.CreateEntity().AddCreatePlayer(hat.minigameAsset);
            if (OnNewHatGranted != null)
            {
                OnNewHatGranted(hat.id);
            }
        }
    }
}
