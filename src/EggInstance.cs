/*
 * Joins an egg's definition, its duration definition and its saved EggData, which is created on
 * demand from the definition id. remainingTimeSpan returns the full duration before opening
 * starts, the time left while opening, and zero once the deadline passes. Reading eggStatus
 * promotes any non-IDLE egg whose time is up to READY_TO_OPEN and raises OnReadyToOpenEgg on every
 * such read. StartOpening sets the deadline once, and Open raises OnOpenEgg only for a ready egg.
 */
using System;
using UnityEngine;

public class EggInstance
{
    public Egg eggDefinition;
    public EggData eggData;

    public EggTime eggTimeDefinition;

    public delegate void OpenedEggHandler();

    public EggStatus _eggStatus;

    public EggInstance(Egg eggDefinition, EggTime eggTimeDefinition)
    {
        this.eggDefinition = eggDefinition;

        this.eggTimeDefinition = eggTimeDefinition;
    }

    public EggInstance(Egg eggDefinition, EggTime eggTimeDefinition, EggData eggData)
    {
        this.eggDefinition = eggDefinition;
        this.eggData = eggData;

        this.eggTimeDefinition = eggTimeDefinition;

        // Restoring saved data starts opening at once; an existing deadline is kept, so the
        // countdown continues from the saved time.
        StartOpening();
    }

    public EggStatus eggStatus
    {
        get
        {
            if (eggData == null) {
                eggData = new EggData(eggDefinition.id);
            }

            // Zero remaining time means the deadline has passed, or the egg has not started and
            // its duration is zero seconds.
            if (remainingTimeSpan <= TimeSpan.Zero && _eggStatus != EggStatus.IDLE)
            {
                _eggStatus = EggStatus.READY_TO_OPEN;

                if(OnReadyToOpenEgg != null)
                    OnReadyToOpenEgg.Invoke();
            }

            return _eggStatus;
        }
        set
        {
            _eggStatus = value;
        }
    }

    public event OpenedEggHandler OnOpenEgg;
    public event ReadyToOpenHandler OnReadyToOpenEgg;

    public TimeSpan remainingTimeSpan
    {
        get
        {
            if (eggData == null) {
                eggData = new EggData(eggDefinition.id);
            }

            // Not started: with a time of 3600 this returns one hour. If opening started at 10:00,
            // the deadline is 11:00 and a read at 10:20 returns 40 minutes.
            if (eggData.whenShouldItFinish == DateTime.MinValue)
            {
                return new TimeSpan(0, 0, eggTimeDefinition.time);
            }

            if (DateTime.Now >= eggData.whenShouldItFinish) {
                return TimeSpan.Zero;
            }

            return eggData.whenShouldItFinish - DateTime.Now;
        }
    }


    public void StartOpening()
    {
        if (eggData == null) {
            eggData = new EggData(eggDefinition.id);
        }

        // Reading eggStatus here can itself switch the egg to READY_TO_OPEN and fire the ready
        // event.
        if (eggStatus == EggStatus.READY_TO_OPEN || eggStatus == EggStatus.OPENING)
        {
            return;
        }

        eggStatus = EggStatus.OPENING;

        // Only an unset deadline is written, so restarting never extends it.
        if(eggData.whenShouldItFinish == DateTime.MinValue)
        {
            eggData.whenShouldItFinish = DateTime.Now.AddSeconds(eggTimeDefinition.time);
        }
    }

    public void Open()
    {
        // Also goes through the getter, so an expired timer becomes ready, and raises OnOpenEgg
        // right after OnReadyToOpenEgg.
        if (eggStatus != EggStatus.READY_TO_OPEN)
        {
            return;
        }

        if (OnOpenEgg != null){
            OnOpenEgg.Invoke();
        }
    }




    public delegate void ReadyToOpenHandler();
}
