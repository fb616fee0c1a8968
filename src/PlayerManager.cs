/*
 * Owns the session's single PlayerData and persists it as JSON in a file named by a per-install
 * profile GUID under the persistent data path. Awake builds that path, and Start then loads the
 * file, migrates it and normalises it in InitializePlayer. When Google Play is signed in, Start
 * also asks for the cloud save. Cloud JSON given to ReplacePlayerData is weighed against the local
 * file by LastSavedTime, and a newer local save opens a conflict popup whose choice comes back
 * through ReplacePlayerDataByUser. The remaining methods read or change currencies, hats, toys,
 * egg slots, machine contents, resets, tutorial state and daily tasks. Many of them save at once
 * and raise events for listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using static PopupRewardItemController;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;
using LitJson;
using Jalvinix.Common;

public class PlayerManager : Singleton<PlayerManager> {

    /// <summary>
    /// When true, SavePlayer first snapshots the items in the current machine into the save;
    /// AllowToSave and SaveAllowed are the only shown ways to turn it on.
    /// </summary>
    [SerializeField]
    private bool SaveEntitasThings = false;
    public bool SaveAllowed { get => SaveEntitasThings; set => SaveEntitasThings = value; }
    public string pathToPlayerJSON;
    public PlayerData player;
    public bool ready = false;
    bool isGooglePlayLoadingData = false;
    /// <summary>
    /// Holds the online JSON while the conflict popup is open; ReplacePlayerDataByUser(true)
    /// deserialises it if the player picks the cloud copy.
    /// </summary>
    string dataRetained = null;

    /// <summary>
    /// The last JSON written or read from disk; GetByteArrayProgress returns this cached text
    /// rather than a fresh serialisation.
    /// </summary>
    string json;

    public delegate void ChangeCoins(int amount);
    public event ChangeCoins OnChangeCoins;

    public delegate void ChangePremiumCurrency(int newAmount, int oldAmount);
    public event ChangePremiumCurrency OnChangePremiumCurrency;

    public delegate void ChangeTimeToGetToys(DateTime time);
    public event ChangeTimeToGetToys OnChangeTimeToGetToys;

    public delegate void TutorialDoneEvent();
    public event TutorialDoneEvent OnTutorialDone;

    public delegate void CompletedDailyTask(string dailyTasksCompleted);
    public event CompletedDailyTask OnCompletedDailyTask;

    public delegate void DailyTaskIncreased(string taskId);
    public event DailyTaskIncreased OnDailyTaskIncreased;

    public delegate void CompleteAllTasks();
    public event CompleteAllTasks OnCompleteAllTasks;

    DateTime? debugTime;

    void Awake()
    {
        // The GUID is created only when PlayerPrefs has no profile yet, so the save file name
        // stays the same across launches on one install.
        if (PlayerPrefs.GetString("playerProfile", string.Empty).Length == 0)
        {
            PlayerPrefs.SetString("playerProfile", System.Guid.NewGuid().ToString());
        }
        PlayerPrefs.Save();
        // The file name is the bare GUID with no extension; Start depends on this path, so Awake
        // must run first.
        this.pathToPlayerJSON = Path.Combine(Application.persistentDataPath, PlayerPrefs.GetString("playerProfile"));
    }

    public void AllowToSave()
    {
        this.SaveEntitasThings = true;
    }

    void Start()
    {
        this.player = this.TryToDeserializePlayer();
        this.InitializePlayer();
    }

    public void DebugAddSecondsToDebugTime(int seconds)
    {
        var now = DateTime.Now;
        // Rebuilding the date from its parts drops the sub-second part of now before the offset is
        // added.
        debugTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddSeconds(seconds);
    }

    public void InitializePlayer()
    {
        // With no player loaded, ready stays false.
        if (this.player == null)
        {
            return;
        }

        this.player = MigrationManager.RunMigrations(this.player);

        // An unfinished tutorial throws away the whole loaded save and starts from a fresh
        // PlayerData. A finished one is pinned to the final step, 7.
        if (!IsTutorialDone())
        {
            this.player = new PlayerData();
        }
        else
        {
            this.player.tutorialStep = 7;
        }

        // Runs after the possible reset above, so a fresh player gets its deadline and four tasks
        // right away.
        this.EnsureDailyTasks();

        if (this.player.elementsInSlot.Count == 0)
        {
            // Three empty slots are needed because GetAllSlots always takes the first three
            // entries.
            this.player.elementsInSlot = new List<PlayerSlotContains>() { null, null, null };
        }

        if (this.player.ownedHats.Count == 0)
        {
            // Seeds ownership with the equipped hat, so the default hat counts as owned.
            this.player.ownedHats.Add(this.player.currentHat);
        }

        this.ready = true;
    }

    public PlayerData GetPlayer()
    {
        return this.player;
    }

    public void SavePlayer()
    {
        // A current time earlier than the last save means the clock went back. For example, a save
        // at 10:00 with the device now at 09:00 gives -3600 seconds. IsCheating stays true once
        // set, so analytics hears about it only once per profile.
        if (
            (System.DateTime.Now - player.LastSavedTime).TotalSeconds < 0d &&
            !player.IsCheating
        )
        {
            Debug.Log("the player is moving the clock, let's notify this");
            AnalyticsManager.Instance.CheatingPlayer();
            player.IsCheating = true;
        }

        player.LastSavedTime = System.DateTime.Now;

        // The value from InitializationManager is added on every save, so the total grows with
        // each call.
        player.playTimeInSeconds += InitializationManager.Instance.GetTimePlayed();

        if (this.SaveEntitasThings)
        {
            this.SetItemsInTheMachine();
        }
        // The serialised text is cached in json by the overload below, as well as written to disk.
        json = JsonConvert.SerializeObject(player);

        this.SavePlayer(json);
    }

    /// <summary>
    /// Writes the given text verbatim over the file and does not touch LastSavedTime;
    /// GooglePlayStatus relies on this to save without a new timestamp.
    /// </summary>
    public void SavePlayer(string json)
    {
        this.json = json;

        File.WriteAllText(pathToPlayerJSON, json);
    }

    public PlayerData TryToDeserializePlayer()
    {
        // The cloud load is only started here; the return value always comes from the local file,
        // or a fresh PlayerData when there is none.
        if (GooglePlayManager.Authenticated && GooglePlayManager.IsAvailable())
        {
            this.TryToGetInfoFromGooglePlayServices();
        }
        return this.GetDataFromJsonFile();
    }

    /// <summary>
    /// Falls back to the local file, or a fresh player when none exists, and then runs the usual
    /// initialisation.
    /// </summary>
    public void LoadFallback()
    {
        player = new PlayerData();
        if (File.Exists(pathToPlayerJSON))
        {
            player = GetDataFromJsonFile();
        }
        this.InitializePlayer();
    }

    /// <summary>
    /// A missing file yields a fresh player stamped with the current migration version. A file
    /// whose JSON deserialises to null yields a fresh player without that stamp. As a side effect,
    /// the text read is cached in json.
    /// </summary>
    private PlayerData GetDataFromJsonFile()
    {
        PlayerData data = new PlayerData();
        JsonSerializer serializer = new JsonSerializer();
        if (File.Exists(pathToPlayerJSON))
        {
            string json = File.ReadAllText(pathToPlayerJSON);
            this.json = json;
            JsonTextReader reader = new JsonTextReader(new StringReader(json));
            PlayerData playerInitialized = serializer.Deserialize<PlayerData>(reader);
            if (playerInitialized != null)
            {
                data = playerInitialized;
            }
        }
        else
        {
            data.migrationVersion = MigrationManager.migrationVersion;
        }
        return data;
    }

    private void TryToGetInfoFromGooglePlayServices()
    {
        GooglePlayManager.LoadFromCloud();
    }

    public void ReplacePlayerData(string OnlineDataString)
    {
        JsonSerializer serializer = new JsonSerializer();
        // Empty online data means there is no cloud save, so the local file or a fresh player is
        // used.
        if (OnlineDataString == string.Empty)
        {
            this.player = new PlayerData();
            if (File.Exists(pathToPlayerJSON))
            {
                player = GetDataFromJsonFile();
            }
        }
        else
        {
            JsonTextReader reader = new JsonTextReader(new StringReader(OnlineDataString));
            PlayerData online = serializer.Deserialize<PlayerData>(reader);
            if (File.Exists(pathToPlayerJSON))
            {
                PlayerData dataLocal = GetDataFromJsonFile();
                Debug.Log(dataLocal.LastSavedTime + " " + online.LastSavedTime);
                // Only a strictly newer local save raises the conflict popup. In that case nothing
                // is applied or saved until the player chooses, and equal times take the online
                // copy.
                if (dataLocal.LastSavedTime > online.LastSavedTime)
                {
                    this.dataRetained = OnlineDataString;

                    PopupConflictingDataController.Init(dataLocal, online);
                    PopupConflictingDataController.Show();
                    return;
                }
            }
            else
            {
                // With no local file, stamping now keeps SavePlayer's clock check from seeing an
                // online save time later than this device's clock.
                online.LastSavedTime = System.DateTime.Now;
            }
            this.player = online;
        }
        // SavePlayer stamps the adopted data with the current time before initialisation runs
        // migrations and tutorial checks.
        this.SavePlayer();
        this.InitializePlayer();
    }

    public void ReplacePlayerDataByUser(bool replaceLocal)
    {
        // Keeping local simply re-saves the file with a new timestamp. Replacing it deletes the
        // file and loads the retained online JSON instead.
        player = GetDataFromJsonFile();

        if (replaceLocal)
        {
            File.Delete(this.pathToPlayerJSON);
            JsonSerializer serializer = new JsonSerializer();
            JsonTextReader reader = new JsonTextReader(new StringReader(this.dataRetained));
            player = serializer.Deserialize<PlayerData>(reader);
            // Same reason as in ReplacePlayerData: the adopted cloud data gets this device's time
            // so the clock check does not fire.
            player.LastSavedTime = System.DateTime.Now;
        }
        SavePlayer();
        this.InitializePlayer();
    }

    /// <summary>
    /// Scans only the unlocked slots, counted by freeSlotsAmount, and returns a 1-based name. For
    /// example, with two unlocked slots and slot 0 occupied, the result is "Slot2". It returns null
    /// when every unlocked slot is full.
    /// </summary>
    public string GetFreeSlot()
    {
        for (int i = 0; i < this.GetFreeSlotsAmount(); i++)
        {
            if (player.elementsInSlot[i] == null)
            {
                return "Slot" + (i + 1).ToString();
            }
        }
        return null;
    }

    public int GetPlayerSlots()
    {
        return this.player.slotsAmount;
    }

    public int GetFreeSlotsAmount()
    {
        return this.player.freeSlotsAmount;
    }

    /// <summary>
    /// freeSlotsAmount counts unlocked slots and is capped at slotsAmount; this does not save.
    /// </summary>
    public bool UnlockSlot()
    {
        if (player.freeSlotsAmount >= this.player.slotsAmount)
        {
            return false;
        }
        player.freeSlotsAmount++;
        return true;
    }

    /// <summary>
    /// Overwrites whatever is at index and saves; the hatching time is set separately with
    /// SetTimerForEggAtIndex.
    /// </summary>
    public void GrantEgg(string elementId, int index, int time)
    {
        PlayerSlotContains slotContains = new PlayerSlotContains
        {
            element = elementId,
            index = index,
        };
        this.player.elementsInSlot[index] = slotContains;
        this.SavePlayer();
    }

    /// <summary>
    /// Passing saving = false lets a caller change several timers and save once.
    /// </summary>
    public void SetTimerForEggAtIndex(int index, DateTime time, bool saving = true)
    {
        if (this.player.elementsInSlot[index] != null)
        {
            this.player.elementsInSlot[index].time = time;
            //SAVE PLAYER
            if (saving)
            {
                this.SavePlayer();
            }
        } else
        {
            Debug.LogError("No egg at index " + index);
        }
    }

    public List<string> GetOwnedHats()
    {
        return this.player.ownedHats;
    }

    public bool HasHat(string hatId)
    {
        return this.player.ownedHats.IndexOf(hatId) != -1;
    }

    /// <summary>
    /// Duplicates are refused with an error log, so ownedHats keeps each id once.
    /// </summary>
    public void GrantHat(string hatId)
    {
        if (HasHat(hatId))
        {
            Debug.LogError("Player already owns the hat " + hatId + ". Aborting grant of hat.");
            return;
        }

        this.player.ownedHats.Add(hatId);

        SavePlayer();
    }

    public bool HasItem(string itemId)
    {
        return this.player.collectedToys.IndexOf(itemId) != -1;
    }

    /// <summary>
    /// Only a first-time toy is recorded. It then updates the toy achievement with the new count,
    /// starts a free-coin timer if the toy pays coins, and reports the count to the leaderboard
    /// named in config. This method does not save.
    /// </summary>
    public void GrantItem(string itemId)
    {
        if (HasItem(itemId))
        {
            Debug.Log("Weird things happens every time");
        }
        else
        {
            this.player.collectedToys.Add(itemId);
            //Achievement toy collected
            AchievementsManager.Instance.TryToGrantAchievement(AchievementType.TOY_COLLECTED, player.collectedToys.Count);

            Toy toy = Toy.Create(DAO.SearchInsideCategoryByField("Items", "Toy", "id", itemId));
            if (toy.freeCoins > 0)
            {
                DateTime timeToGetCoins = DateTime.Now.AddSeconds(toy.timeToGetFreeCoins);
                player.timeToGetCoinsPerToy.Add(itemId, timeToGetCoins);
            }
            String leaderboardKey = Config.Create(DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "toy_leaderboard")).value;
            GooglePlayManager.ReportScore(player.collectedToys.Count, leaderboardKey);
        }
    }

    public bool HasReceivedAnyAchievement()
    {
        return player.hasReceivedAnyAchievement;
    }

    public void SetAchievementReceivedFlag(bool received = true)
    {
        player.hasReceivedAnyAchievement = received;
    }

    /// <summary>
    /// GrantCoins saves, then the timer restarts at now plus the toy's cooldown.
    /// </summary>
    public void GetFreeCoinsPerToy(Toy toy)
    {
        this.GrantCoins(toy.freeCoins);
        player.timeToGetCoinsPerToy[toy.id] = DateTime.Now.AddSeconds(toy.timeToGetFreeCoins);
    }

    /// <summary>
    /// Picks the soonest timer still in the future and ignores expired ones. For example, timers at
    /// +30 s, +10 s and -5 s give the +10 s one. DateTime.MaxValue comes back when none is pending.
    /// </summary>
    public DateTime GetNextTimerWihtFreeCoins()
    {
        DateTime now = DateTime.Now;
        double secondsDifference = Double.MaxValue;
        string itemId = String.Empty;

        foreach (KeyValuePair<string, DateTime> keyValuePair in player.timeToGetCoinsPerToy)
        {
            DateTime time = keyValuePair.Value;
            double difference = (time - now).TotalSeconds;
            if (difference > 0 && difference < secondsDifference)
            {
                secondsDifference = difference;
                itemId = keyValuePair.Key;
            }
        }
        if (itemId == string.Empty)
        {
            return DateTime.MaxValue;
        }
        return player.timeToGetCoinsPerToy[itemId];
    }

    /// <summary>
    /// True only when the toy pays coins, has a timer, and that timer has reached or passed now.
    /// </summary>
    public bool ToyHasFreeCoins(Toy toy)
    {
        if (toy.freeCoins <= 0)
        {
            return false;
        }
        if (player.timeToGetCoinsPerToy.ContainsKey(toy.id))
        {
            return (player.timeToGetCoinsPerToy[toy.id] - DateTime.Now).TotalSeconds <= 0;
        }
        return false;
    }

    /// <summary>
    /// An index past the end of the list gives null, the same as an empty slot.
    /// </summary>
    public PlayerSlotContains GetSlotContent(int index)
    {
        if (this.player.elementsInSlot.Count > index)
        {
            return this.player.elementsInSlot[index] != null ? this.player.elementsInSlot[index] : null;
        }
        return null;
    }

    /// <summary>
    /// Requires at least three entries, which InitializePlayer guarantees for an empty list.
    /// </summary>
    public List<PlayerSlotContains> GetAllSlots()
    {
        return this.player.elementsInSlot.GetRange(0, 3);
    }

    public String GetCurrentMachine()
    {
        return this.player.currentMachine;
    }

    public void SetCurrentMachine(String machineId)
    {
        this.player.currentMachine = machineId;
    }

    public string GetCurrentHatId()
    {
        return this.player.currentHat;
    }

    public Hat GetCurrentHatDefinition()
    {
        return HatManager.Instance.GetHat(this.player.currentHat);
    }

    /// <summary>
    /// Returns false without saving when the hat is already equipped.
    /// </summary>
    public bool SetCurrentHat(string hatId)
    {
        if (this.player.currentHat == hatId)
        {
            return false;
        }
        this.player.currentHat = hatId;
        SavePlayer();
        return true;
    }

    /// <summary>
    /// This has three outcomes. If the tutorial is done and the machine has no entry, an empty list
    /// is registered, an IsSpawnContent entity is created, and null is returned, so callers must
    /// handle null. If the tutorial is not done, the machine adopts the legacy itemsInTheMachine
    /// list instance. Otherwise the stored items are converted to ItemData.
    /// </summary>
    public List<ItemData> GetItemsInTheMachine()
    {
        if (this.IsTutorialDone() && !this.player.itemsInTheMachineByMachine.ContainsKey(this.player.currentMachine))
        {
            this.player.itemsInTheMachineByMachine.Add(this.player.currentMachine, new List<ItemPlayerData>());
            Entitas.Contexts.sharedInstance.game.CreateEntity().IsSpawnContent(true);
            return null;
        }
        else if (!this.IsTutorialDone() && !this.player.itemsInTheMachineByMachine.ContainsKey(this.player.currentMachine))
        {
            this.player.itemsInTheMachineByMachine.Add(this.player.currentMachine, this.player.itemsInTheMachine);
        }
        Debug.Log("<< GetItemsInTheMachine... current machine " + player.currentMachine);
        foreach (KeyValuePair<string, List<ItemPlayerData>> entry in this.player.itemsInTheMachineByMachine)
        {
            Debug.Log("<< GetItemsInTheMachine... Showing amoutn of elements for machine " + entry.Key + ": " + entry.Value.Count);
        }
        List<ItemPlayerData> items = this.player.itemsInTheMachineByMachine[this.player.currentMachine];
        List<ItemData> results = new List<ItemData>();
        foreach (ItemPlayerData item in items)
        {
            ItemData itemData = new ItemData();
            itemData.dataId = item.dataId;
            itemData.itemType = item.itemType;
            // Vector3 and Quaternion are structs assigned component by component below; all four
            // quaternion components are overwritten.
            itemData.position = new Vector3();
            itemData.rotation = new Quaternion();
            itemData.position.x = item.positionX;
            itemData.position.y = item.positionY;
            itemData.position.z = item.positionZ;
            itemData.rotation.w = item.quaternionW;
            itemData.rotation.x = item.quaternionX;
            itemData.rotation.y = item.quaternionY;
            itemData.rotation.z = item.quaternionZ;
            results.Add(itemData);
        }

        Debug.Log("<< GetItemsInTheMachine... item data count " + results.Count);

        return results;
    }

    /// <summary>
    /// Works only in "MainScene". Elsewhere it returns without touching the saved layout. In
    /// MainScene the live items from ItemsHelper replace the current machine's stored list.
    /// </summary>
    public void SetItemsInTheMachine()
    {
        Debug.Log(">>> Setting items in the machine...");
        string currentScene = SceneManager.GetActiveScene().name;
        if (currentScene != "MainScene")
        {
            Debug.Log(">>> We are in " + currentScene + " no serializing of the items in the machine possible");
            return;
        }
        List<ItemPlayerData> items = new List<ItemPlayerData>();
        foreach (ItemData itemData in ItemsHelper.GetItems())
        {
            ItemPlayerData item = new ItemPlayerData();
            item.dataId = itemData.dataId;
            item.itemType = itemData.itemType;
            item.positionX = itemData.position.x;
            item.positionY = itemData.position.y;
            item.positionZ = itemData.position.z;
            item.quaternionW = itemData.rotation.w;
            item.quaternionX = itemData.rotation.x;
            item.quaternionY = itemData.rotation.y;
            item.quaternionZ = itemData.rotation.z;
            items.Add(item);
        }
        Debug.Log(">>> Setting items in the machine... items to save amount are " + items.Count);
        // Adds the current machine's key when it is absent and replaces the list otherwise.
        if (this.player.itemsInTheMachineByMachine == null || this.player.itemsInTheMachineByMachine.Count == 0 || !this.player.itemsInTheMachineByMachine.ContainsKey(this.player.currentMachine))
        {
            this.player.itemsInTheMachineByMachine.Add(this.player.currentMachine, items);
            Debug.Log(">>> Setting items in the machine... added key for current machine " + this.player.currentMachine);
        }
        else
        {
            Debug.Log(">>> Setting items in the machine... UPDATED key for current machine " + this.player.currentMachine);
            this.player.itemsInTheMachineByMachine[this.player.currentMachine] = items;
        }
        foreach (KeyValuePair<string, List<ItemPlayerData>> entry in this.player.itemsInTheMachineByMachine)
        {
            Debug.Log(">>> Showing amoutn of elements for machine " + entry.Key + ": " + entry.Value.Count);
        }
    }

    public void FreeSlot(int index)
    {
        this.player.elementsInSlot[index] = null;
        this.SavePlayer();
    }

    public List<string> GetcollectedToys()
    {
        return this.player.collectedToys;
    }

    /// <summary>
    /// Returns the seconds left until the egg's time divided by the total. For example, 30 s left
    /// of 120 gives 0.25. The value turns negative once the time has passed, and -1 marks an empty
    /// slot.
    /// </summary>
    public float PercentageTimeLeft(int index, int time)
    {
        if (this.player.elementsInSlot[index] == null)
        {
            return -1;
        }
        return (float) (this.player.elementsInSlot[index].time - DateTime.Now).TotalSeconds / time;
    }

    /// <summary>
    /// Spending passes a negative amount. Listeners get the new total, and every call saves.
    /// </summary>
    private void GrantCoins(int amount)
    {
        this.player.coins += amount;
        if (OnChangeCoins != null)
        {
            OnChangeCoins(this.player.coins);
        }
        SavePlayer();
    }

    /// <summary>
    /// Listeners receive both the new and the previous gem total.
    /// </summary>
    private void GrantGems(int amount)
    {
        int oldAmount = this.player.premiumCurrency;

        this.player.premiumCurrency += amount;

        if (OnChangePremiumCurrency != null)
        {
            OnChangePremiumCurrency(this.player.premiumCurrency, oldAmount);
        }

        SavePlayer();
    }

    /// <summary>
    /// The amount must be positive and no more than the balance, so the total cannot go below zero
    /// here.
    /// </summary>
    public bool SpendCoins(int amount)
    {
        if (this.player.coins >= amount && amount > 0)
        {
            GrantCoins(-amount);
            return true;
        }
        return false;
    }

    public bool SpendGems(int amount)
    {
        if (this.player.premiumCurrency >= amount && amount > 0)
        {
            GrantGems(-amount);
            return true;
        }
        return false;
    }

    public int GetCoins()
    {
        return this.player.coins;
    }

    public int GetPremiumCurrency()
    {
        return this.player.premiumCurrency;
    }

    /// <summary>
    /// COIN and GEM are matched by enum name. Any other givenType is handed to RewardManager as a
    /// reward id. A limited sale also sets the flag that makes CalculateTimeLimitedOffer return
    /// null from then on.
    /// </summary>
    public void GiveStoreItemToPlayer(Store item)
    {
        if (item.givenType == Currencies.COIN.ToString())
        {
            GrantCoins(item.givenAmount);
        }
        else if (item.givenType == Currencies.GEM.ToString())
        {
            GrantGems(item.givenAmount);
        }
        else
        {
            RewardManager.Instance.RewardPlayer(item.givenType);
            if (item.givenType == "REWARD_LIMITED_SALE")
            {
                player.didBuyOrMissLimitedOffer = true;
                SavePlayer();
            }
        }
    }

    /// <summary>
    /// Only gem-priced items are considered; any other charge type reports false.
    /// </summary>
    public bool HasCurrency(Store item)
    {
        if (item.chargesType == Currencies.GEM.ToString())
        {
            return item.chargesAmount <= this.GetPremiumCurrency();
        }
        return false;
    }

    /// <summary>
    /// Each grant saves on its own, and the last save follows both.
    /// </summary>
    public bool BuyCoins(Store item)
    {
        if (HasCurrency(item))
        {
            GrantGems(-item.chargesAmount);
            GrantCoins(item.givenAmount);
            SavePlayer();
            return true;
        }
        else
        {
            return false;
        }
    }

    public int GetSpawnedAdsAmount()
    {
        return this.player.spawnedAdsAmount;
    }

    public void AddSpawnedAdsAmount()
    {
        this.player.spawnedAdsAmount++;
    }

    /// <summary>
    /// The tiers must be ordered by ascending amountOfResets, because the loop stops at the first
    /// tier not yet reached and keeps the last one passed. For example, tiers (0, 60), (3, 300) and
    /// (5, 900) with 4 resets give 300 seconds. No tier gives null, an expired cooldown gives null,
    /// and no recorded reset gives now plus the full time.
    /// </summary>
    public System.DateTime? CalculateNextMachineReset()
    {
        int resetAmount = GetCurrentMachineResets();
        int timeToReset = -1;
        var allResetContentOptions = DAO.GetAllFromCategoryName("Areas", "ResetContentTime");
        foreach (JsonData option in allResetContentOptions)
        {
            int amountOfResets = int.Parse(option["amountOfResets"].ToString());
            if (resetAmount >= amountOfResets)
            {
                timeToReset = int.Parse(option["secondsForReset"].ToString());
            }
            else
            {
                break;
            }
        }

        if (timeToReset != -1)
        {
            if (HasTimeOfLastReset())
            {
                DateTime lastReset = PlayerManager.Instance.GetTimeOfLastReset();
                if (lastReset.AddSeconds(timeToReset) > DateTime.Now)
                {
                    double secondsPassed = (DateTime.Now - lastReset).TotalSeconds;
                    // Equals lastReset plus timeToReset, expressed from now.
                    return DateTime.Now.AddSeconds(timeToReset - secondsPassed);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return DateTime.Now.AddSeconds(timeToReset);
            }
        }
        else
        {
            return null;
        }
    }

    public int GetCurrentMachineResets()
    {
        return player.currentMachineResets;
    }

    /// <summary>
    /// Counts the reset and restarts the cooldown clock used by CalculateNextMachineReset; a caller
    /// can defer the save.
    /// </summary>
    public void AddMachineResets(bool savePlayerImmediately = true)
    {
        player.currentMachineResets++;
        player.timeOfLastReset = DateTime.Now;
        if (savePlayerImmediately)
        {
            SavePlayer();
        }
    }

    /// <summary>
    /// DateTime.MinValue, the default, stands for no reset ever recorded.
    /// </summary>
    public bool HasTimeOfLastReset()
    {
        return GetTimeOfLastReset() != DateTime.MinValue;
    }

    public DateTime GetTimeOfLastReset()
    {
        return player.timeOfLastReset;
    }

    /// <summary>
    /// Non-positive amounts are refused, so this path only ever adds.
    /// </summary>
    public bool GiveCoins(int amount)
    {
        if (amount <= 0)
        {
            return false;
        }
        GrantCoins(amount);
        return true;
    }

    public bool GiveGems(int amount)
    {
        if (amount <= 0)
        {
            return false;
        }
        GrantGems(amount);
        return true;
    }

    /// <summary>
    /// Unknown currency ids are treated as affordable.
    /// </summary>
    public bool HasEnoughCurrency(string currencyId, int amount)
    {
        switch (currencyId)
        {
            case "COIN":
                return this.GetCoins() >= amount;
            case "GEM":
                return this.GetPremiumCurrency() >= amount;
            default:
                return true;
        }
    }

    /// <summary>
    /// No balance check is made here, so callers pair this with HasEnoughCurrency.
    /// </summary>
    public void ChargeCurrency(string currencyId, int amount)
    {
        switch (currencyId)
        {
            case "COIN":
                this.GrantCoins(-amount);
                return;
            case "GEM":
                this.GrantGems(-amount);
                return;
            default:
                Debug.LogError("Currency " + currencyId + " not know, not doing anything :) !");
                break;
        }
    }

    public void IncrementEggsOpened()
    {
        this.player.eggsOpenedAllTime += 1;
    }

    public int GetAllEggsOpened()
    {
        return this.player.eggsOpenedAllTime;
    }

    /// <summary>
    /// Has a side effect: when the done flag is set, the step is pinned to 7, the final step used
    /// throughout.
    /// </summary>
    public bool IsTutorialDone()
    {
        if (this.player.tutorialDone && this.player.tutorialStep < 7)
        {
            this.player.tutorialStep = 7;
        }
        return this.player.tutorialStep == 7 || this.player.tutorialDone;
    }

    /// <summary>
    /// True when the machine is empty (a non-null list with no items) and the free reset has not
    /// been redeemed. In that case one free reset is granted only if none is held, so repeated
    /// calls do not stack.
    /// </summary>
    public bool IsTutorialReadyForMachineCleaned()
    {
        List<ItemData> items = ItemsHelper.GetItems();
        var isTime = items != null && items.Count == 0 && !this.player.freeResetRedeemed;
        if (isTime && this.GetFreeResetsAmount() == 0)
        {
            PlayerManager.Instance.GrantFreeReset();
        }
        return isTime;
    }

    public void GrantFreeReset(int amount = 1)
    {
        this.player.freeResetsEarned += amount;
    }

    public int GetFreeResetsAmount()
    {
        Debug.Log("GetFreeResetsAmount: " + this.player.freeResetsEarned);
        return this.player.freeResetsEarned;
    }

    public void AdvanceTutorialStep()
    {
        this.player.tutorialStep += 1;
    }

    /// <summary>
    /// Redeeming uses up one earned reset.
    /// </summary>
    public void SetFreeResetRedeemed(bool redeemed)
    {
        if (redeemed)
        {
            this.player.freeResetsEarned -= 1;
        }
        this.player.freeResetRedeemed = redeemed;
    }

    public void SetTutorialStep(int step)
    {
        this.player.tutorialStep = step;
    }

    public int GetTutorialStep()
    {
        return this.player.tutorialStep;
    }

    public void TutorialDone()
    {
        this.player.tutorialDone = true;
        this.player.tutorialStep = 7;
        if (OnTutorialDone != null)
        {
            OnTutorialDone();
        }
    }

    /// <summary>
    /// Prompts on every Nth collected toy, where N comes from the "spam_rate_us_message" config.
    /// With N = 5 that is 5, 10, 15 and so on, and a count of 0 also matches.
    /// </summary>
    public bool ShowRateUs()
    {
        if (this.player.ratedUs)
        {
            return false;
        }
        int spamRateUsMessage = int.Parse(Config.Create(
                    DAO.SearchInsideCategoryByField("Parameters", "Config", "key", "spam_rate_us_message")
                ).value);
        return this.GetcollectedToys().Count % spamRateUsMessage == 0;
    }

    public void MarkProfileThatRatedUs()
    {
        this.player.ratedUs = true;
        PlayerManager.Instance.SavePlayer();
    }

    public List<string> GetUsedPasscodes()
    {
        return this.player.passcodesEarned;
    }

    public void AddUsedPasscode(String passcode)
    {
        this.player.passcodesEarned.Add(passcode);
    }

    /// <summary>
    /// Adds to the stored total rather than replacing it.
    /// </summary>
    public void SetPlayTime(double seconds)
    {
        this.player.playTimeInSeconds += seconds;
    }

    public TimeSpan GetPlayTime()
    {
        return TimeSpan.FromSeconds(this.player.playTimeInSeconds);
    }

    public byte[] GetByteArrayProgress()
    {
        return Utils.GetBytes(this.json);
    }

    /// <summary>
    /// Counters go back to a fresh PlayerData's defaults, claim records are cleared, and four
    /// random tasks are assigned.
    /// </summary>
    public void ResetDailyTasks()
    {
        player.dailyTasks = new PlayerData().dailyTasks;
        player.dailyTaskDone.Clear();
        player.dailyTasksAssigned.Clear();
        player.dailyTasksAssigned = DailyTaskManager.Instance.GetRandomDailyTasks(4);
    }

    private List<Task> GetTaskByType(string type)
    {
        List<Task> list = new List<Task>();
        foreach (KeyValuePair<string, Task> keyValue in player.dailyTasksAssigned)
        {
            if (type == keyValue.Value.taskType)
            {
                list.Add(keyValue.Value);
            }
        }
        return list;
    }

    private Task GetTaskById(string id)
    {
        return player.dailyTasksAssigned[id];
    }

    /// <summary>
    /// Counting starts only after the tutorial and three opened eggs. A type counter set to -1 is
    /// finished and no longer counts. Completing a task marks it unclaimed, fires
    /// OnCompletedDailyTask and bumps the COMPLETED_TASK counter, with the type check stopping
    /// self-recursion. OnDailyTaskIncreased fires unless a completion event already fired in this
    /// call.
    /// </summary>
    public void IncreaseDailyTaskWithType(string taskType, int increase = 1)
    {
        if (!IsTutorialDone() || player.eggsOpenedAllTime < 3)
        {
            return;
        }
        List<Task> allTasks = GetTaskByType(taskType);
        if (player.dailyTasks.ContainsKey(taskType) && player.dailyTasks[taskType] != -1 && allTasks.Count > 0)
        {
            bool flagForCompleteTask = false;

            player.dailyTasks[taskType] += increase;
            foreach (Task task in allTasks)
            {
                if (player.dailyTasksAssigned.ContainsKey(task.id) && this.CheckDailyTask(taskType, player.dailyTasksAssigned[task.id]))
                {
                    // -1 marks the type as finished; CheckDailyTask then reports false and further
                    // increases are skipped.
                    player.dailyTasks[taskType] = -1;
                    // false means completed but not yet claimed; MarkTaskAsClaimed sets it to
                    // true.
                    player.dailyTaskDone[player.dailyTasksAssigned[task.id].id] = false;
                    if (OnCompletedDailyTask != null)
                    {
                        OnCompletedDailyTask(task.id);
                        flagForCompleteTask = true;
                    }

                    //BEWARE INFINITE FEEDBACK LOOP
                    if (taskType != "COMPLETED_TASK")
                    {
                        IncreaseDailyTaskWithType("COMPLETED_TASK", 1);
                    }
                }
                if (!flagForCompleteTask && OnDailyTaskIncreased != null)
                {
                    OnDailyTaskIncreased(task.id);
                }
            }
        }
        else
        {
            Debug.Log("Key " + taskType + " in dailyTasks dictionary not found");
        }
    }

    /// <summary>
    /// True means completed and still waiting to be claimed.
    /// </summary>
    public bool IsTaskComplete(string key)
    {
        if (player.dailyTaskDone.ContainsKey(key))
        {
            return !player.dailyTaskDone[key];
        }
        return false;
    }

    public void MarkTaskAsClaimed(string key)
    {
        if (player.dailyTaskDone.ContainsKey(key))
        {
            player.dailyTaskDone[key] = true;
            SavePlayer();
        }
    }

    /// <summary>
    /// Counts completed tasks, claimed or not, since entries are added only on completion.
    /// </summary>
    public bool IsAbleToClaimRewardForAllTasks()
    {
        return player.dailyTaskDone.Count >= 3;
    }

    public bool IsTaskClaimed(string key)
    {
        if (player.dailyTaskDone.ContainsKey(key))
        {
            return player.dailyTaskDone[key];
        }
        return false;
    }

    public bool CheckDailyTask(string task, Task taskConfig)
    {
        if (player.dailyTasks.ContainsKey(task))
        {
            if (player.dailyTasks[task] == -1)
            {
                return false;
            }
            return (player.dailyTasks[task] >= taskConfig.taskAmount);
        }
        return false;
    }

    public Task GetTaskFromAssigned(string taskId)
    {
        if (player.dailyTasksAssigned.ContainsKey(taskId))
        {
            return player.dailyTasksAssigned[taskId];
        }
        return null;
    }

    /// <summary>
    /// If several COMPLETED_TASK entries exist, the last one in dictionary order is returned.
    /// </summary>
    public Task ReturnCompletedAllTask()
    {
        Task foundTask = null;
        foreach (KeyValuePair<string, Task> keyValuePair in player.dailyTasksAssigned)
        {
            if (keyValuePair.Value.taskType == "COMPLETED_TASK")
            {
                foundTask = keyValuePair.Value;
            }
        }
        return foundTask;
    }

    public Dictionary<string, Task> GetDailyTasksAssigned()
    {
        return player.dailyTasksAssigned;
    }

    public Dictionary<string, int> GetDailyTasks()
    {
        return player.dailyTasks;
    }

    /// <summary>
    /// A passed deadline triggers the reset, and a new player's default DateTime counts as passed.
    /// The next deadline is the coming local midnight; for example, a call at 15:00 sets 00:00 of
    /// the next day.
    /// </summary>
    public void EnsureDailyTasks()
    {
        if ((player.timeToResetDailyTasks - DateTime.Now).TotalSeconds < 0)
        {
            DateTime tomorrow = DateTime.Now.AddDays(1);

            DateTime newTime = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, 0, 0, 0);

            player.timeToResetDailyTasks = newTime;

            ResetDailyTasks();
        }
    }

    public DateTime GetTimeToResetDailyTask()
    {
        return player.timeToResetDailyTasks;
    }

    /// <summary>
    /// The offer ends at midnight of the date two days after StartedPlaying. For example, a start
    /// at 15:00 on day D gives D+2 15:00, which truncates to D+2 00:00. That is 33 h, or 118800 s,
    /// strictly between one and two days, so it is returned while still in the future. A start
    /// exactly at midnight gives 172800 s, which fails the strict check and returns null.
    /// </summary>
    public DateTime? CalculateTimeLimitedOffer()
    {
        if (player.didBuyOrMissLimitedOffer)
        {
            return null;
        }

        int timeInDays = 2;
        int timeInSecondsFromADay = 86400;
        DateTime secondOfNextDay =
            player.StartedPlaying.AddSeconds(timeInDays * timeInSecondsFromADay);
        DateTime nextDay =
            new DateTime(secondOfNextDay.Year, secondOfNextDay.Month, secondOfNextDay.Day, 0, 0, 0);

        if ((nextDay - DateTime.Now).TotalSeconds < 0)
        {
            return null;
        }

        TimeSpan timeDifferenceOfOneDay = nextDay - player.StartedPlaying;

        if (timeDifferenceOfOneDay.TotalSeconds > timeInSecondsFromADay && timeDifferenceOfOneDay.TotalSeconds < timeInDays * timeInSecondsFromADay)
        {
            return nextDay;
        }

        return null;
    }

    public void GooglePlayStatus(int status)
    {
        player.GooglePlayStatus = status;
        // Written without a new save time: the sign-in state is no progress, so the boot's sign-in
        // leaves the local save as old as it was against the cloud's.
        SavePlayer(JsonConvert.SerializeObject(player));
    }

    public int GetGooglePlayStatus()
    {
        return player.GooglePlayStatus;
    }

    //  DEBUG SECTION
    public void DebugAddExperience(int amount)
    {
    }

    public void DebugUnlockCharacter(string characterId)
    {
    }

    public void DebugUnlockDungeon(string dungeonId)
    {
    }

    public void DebugAddPowerToDungeon(string dungeonId)
    {
    }

    public void DebugAddPremiumCurrency(int amount = 10)
    {
    }

    public void DebugAddCoins(int amount = 1000)
    {
    }
}
