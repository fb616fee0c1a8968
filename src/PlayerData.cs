using System;
using System.Collections.Generic;

/// <summary>
/// Player data.
/// </summary>
[Serializable]
public class PlayerData
{
    #region LOCAL_VARS

    //Currency
    public int coins;

    public int premiumCurrency;

    //Tutorial
    public bool tutorialDone;

    public int tutorialStep;

    //Rate us
    public bool ratedUs;

    //Tracking
    public DateTime StartedPlaying;

    //Is cheating
    public bool IsCheating;

    //Limited offer
    public bool limitedOfferExpired;

    //Slots
    public int slotsAmount;

    public int freeSlotsAmount;

    //Default machine
    public string currentMachine;

    //Elements in slot
    public List<PlayerSlotContains> elementsInSlot;

    //Collection
    public Dictionary<string, List<string>> collection;

    //Blacklist eggs
    public List<string> blacklistedEggs;

    //All toys
    public List<string> collectedToys;

    //Items per toy
    public Dictionary<string, DateTime> timeToGetCoinsPerToy;

    //Items by machine
    public List<ItemPlayerData> itemsInTheMachine;

    public Dictionary<string, List<ItemPlayerData>> itemsInTheMachineByMachine;

    public int spawnedAdsAmount;

    //Clear machine
    public int currentMachineResets;

    public DateTime timeOfLastReset;

    public Dictionary<string, DateTime> timeOfLastResetByMachine;

    //Timer for getting coins
    public DateTime nextItemGrantingCoins;

    //Stats
    public int eggsOpenedAllTime;

    //Clean cashboxes reset
    public bool freeResetRedeemed;

    public int freeResetsEarned;

    //Passcode
    public List<string> passcodesEarned;

    //Time played
    public double playTimeInSeconds;

    //Google play games
    public bool isLinkedToGooglePlay;

    //Daily tasks
    public Dictionary<string, int> dailyTasks;

    //To reset daily tasks
    public DateTime timeToResetDailyTasks;

    public Dictionary<string, Task> dailyTasksAssigned;
    public Dictionary<string, bool> dailyTaskDone;

    //Hats
    public string currentHat;
    public List<string> ownedHats;

    //Time saved
    public DateTime LastSavedTime;

    public bool didBuyOrMissLimitedOffer;
    public bool hasReceivedAnyAchievement;

    #endregion LOCAL_VARS

    public int migrationVersion;
    public int GooglePlayStatus;

    #region PUBLIC_METHODS

    /// <summary>
    /// Initializes a new instance of the <see cref="PlayerData"/> class.
    /// </summary>
    public PlayerData()
    {
        // Defaults below describe a fresh game; loaded saves overwrite them.
        coins = 10;
        StartedPlaying = DateTime.Now;

        //slots && elements in slot
        slotsAmount = 3;
        // freeSlotsAmount starts below slotsAmount, so not every slot is free at the start.
        freeSlotsAmount = 1;
        currentMachine = "MACHINE_0001";
        elementsInSlot = new List<PlayerSlotContains>();

        //collection
        collection = new Dictionary<string, List<string>>();
        blacklistedEggs = new List<string>();

        //Collected toys
        collectedToys = new List<string>();
        timeToGetCoinsPerToy = new Dictionary<string, DateTime>();

        //Items
        itemsInTheMachine = new List<ItemPlayerData>();
        itemsInTheMachineByMachine = new Dictionary<string, List<ItemPlayerData>>();

        //Initialize to minvalue since a DateTime.Now won't work on the first
        //app launch because in order to give items a system time, the current
        //machine name is needed, meaning that it would be impossible to set
        //the time of the default machine on the first game initialization
        timeOfLastReset = DateTime.MinValue;
        timeOfLastResetByMachine = new Dictionary<string, DateTime>();

        // MaxValue means no coin-granting time has been set yet; any real time compares earlier.
        nextItemGrantingCoins = DateTime.MaxValue;

        //Passcode
        passcodesEarned = new List<string>();

        //Daily tasks
        dailyTasks = new Dictionary<string, int>() {
            { "OPEN_EGGS", 0 },
            { "UNLOCK_TOYS", 0 },
            { "CLEAR_MACHINE", 0 },
            { "SPEEDUP_EGG", 0 },
            { "GRAB_EGG", 0 },
            { "GRAB_COINS", 0 },
            { "GRAB_GEMS", 0 },
            { "COMPLETED_TASK", 0 }
        };

        // MinValue makes the reset time already past, so daily tasks are due for reset on the
        // first check.
        timeToResetDailyTasks = DateTime.MinValue;
        dailyTasksAssigned = new Dictionary<string, Task>();
        dailyTaskDone = new Dictionary<string, bool>();

        //Hats
        currentHat = "HAT_000";
        ownedHats = new List<string>();

        //Time
        LastSavedTime = DateTime.MinValue;

        // New players start at migration version 1 rather than 0, so they are not treated as
        // needing older migrations.
        migrationVersion = 1;

        // -1 is a distinct starting value, separate from any state set later.
        GooglePlayStatus = -1;
    }

    #endregion PUBLIC_METHODS
}
