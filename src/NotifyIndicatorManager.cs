/*
 * Places indicator icon objects under a container for notified buttons. Init loads the icon
 * definitions from MainScene/IndicatorIcons, subscribes to OnNotifyButton and replays the stored
 * flags; Notify creates or reactivates the icon whose id matches the button name, and Remove
 * destroys it. Init runs again for each new container, as NotifyIndicatorController does when its
 * scene starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotifyIndicatorManager : Singleton<NotifyIndicatorManager>
{
    private Transform container;
    /// <summary>
    /// Icon definitions keyed by id; an id has to equal a NotifyButtons name for its icon to be
    /// shown.
    /// </summary>
    Dictionary<string, IndicatorIcons> IndicatorIconsAvailable = new Dictionary<string, IndicatorIcons>();
    /// <summary>
    /// Live indicator objects keyed by icon id.
    /// </summary>
    Dictionary<string, GameObject> IndicatorIconsAvailableGO = new Dictionary<string, GameObject>();

    public NotifyIndicatorManager()
    {
        
    }

    public void Init(Transform container)
    {
        this.container = container;
        List<IndicatorIcons> indicatorIconList = IndicatorIcons.Create(DAO.GetAllFromCategoryNameList("MainScene", "IndicatorIcons"));
        // Cleared before refilling so repeated Init calls do not collide with the last run's keys;
        // Add still throws if two definitions share an id.
        IndicatorIconsAvailable.Clear();
        foreach (IndicatorIcons icon in indicatorIconList)
        {
            IndicatorIconsAvailable.Add(icon.id, icon);
        }
        // Removing first keeps a single handler across several Init calls.
        Singleton<NotificationButtonManager>.Instance.OnNotifyButton -= Notify;
        Singleton<NotificationButtonManager>.Instance.OnNotifyButton += Notify;
        // Buttons notified before this subscription get their indicators now.
        foreach (NotificationButtonManager.NotifyButtons button in System.Enum.GetValues(typeof(NotificationButtonManager.NotifyButtons)))
        {
            if (Singleton<NotificationButtonManager>.Instance.HasBeenNotified(button))
            {
                Notify(button);
            }
        }
    }

    void Notify(NotificationButtonManager.NotifyButtons button)
    {
        // The container went with the last scene: the next Init shows this notification.
        if (container == null)
        {
            return;
        }
        // Example: CHECKLIST becomes the string "CHECKLIST", which is looked up as an icon id.
        string buttonName = System.Enum.GetName(button.GetType(), button);
        if (IndicatorIconsAvailable.ContainsKey(buttonName))
        {
            IndicatorIcons icon = IndicatorIconsAvailable[buttonName];
            // Each indicator is instantiated once, then reactivated on later notifications until
            // Remove destroys it, or its container goes with the scene and Init builds it again.
            if (!IndicatorIconsAvailableGO.ContainsKey(icon.id) || IndicatorIconsAvailableGO[icon.id] == null)
            {
                // The prefab is loaded from the Resources path in the icon definition and parented
                // without keeping its world position.
                IndicatorIconsAvailableGO[icon.id] = (GameObject)GameObject.Instantiate(Resources.Load(icon.prefab), container, false);
            }
            IndicatorIconsAvailableGO[icon.id].SetActive(true);
        }
    }
    
    public void Remove(string id)
    {
        // Ids with no live object are ignored.
        if (IndicatorIconsAvailableGO.ContainsKey(id))
        {
            Destroy(IndicatorIconsAvailableGO[id]);
            IndicatorIconsAvailableGO.Remove(id);
        }
    }

    /// <summary>
    /// Shows the CHECKLIST indicator without setting any notified flag.
    /// </summary>
    public void Debug()
    {
        Notify(NotificationButtonManager.NotifyButtons.CHECKLIST);
    }
}
