/*
 * Keeps the achievement list loaded from Achievement.GetAll and grants entries through
 * GooglePlayManager.ReportProgress. Start waits for InitializationManager before loading, and each
 * lookup loads on demand if it is called earlier. A grant reports 100 percent progress. On the
 * first success recorded for the player, the callback sets and saves PlayerManager's received
 * flag. It then also grants every achievement of the same type with a lower amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AchievementsManager : Singleton<AchievementsManager> {
    private List<Achievement> achievements = new List<Achievement> ();

    private bool ready = false;

    // Use this for initialization
    IEnumerator Start () {
        while (!Singleton<InitializationManager>.Instance.IsReady ()) {
            yield return null;
        }

        Init ();

    }

    void Init () {
        achievements = Achievement.GetAll ();
        ready = true;

    }

    public bool IsReady () {
        return ready;
    }

    /// <summary>
    /// Linear search that returns the first entry with this id, or null when none matches.
    /// </summary>
    public Achievement GetAchievement (string id) {
        if (!IsReady ()) {
            Init ();
        }

        foreach (Achievement achievement in achievements) {
            if (achievement.id == id) {
                return achievement;
            }
        }
        return null;
    }

    public Achievement GetAchievementByTypeAndAmount (AchievementType type, int amount) {
        if (!IsReady ()) {
            Init ();
        }

        foreach (Achievement achievement in achievements) {
            // The type is stored as a string, so the enum is compared by its name.
            if (achievement.type == type.ToString () && achievement.amount == amount) {
                return achievement;
            }
        }
        return null;
}

    public List<Achievement> GetPreviousAchievementsByAmount (Achievement achievement) {
if (!IsReady ()) {
            Init ();
        }
        // This local list hides the field of the same name, which is why the loop reads the field
        // through this.achievements.
        List<Achievement> achievements = new List<Achievement> ();

        foreach (Achievement ach in this.achievements) {
            // Keeps entries of the same type with a lower amount, in list order. For example,
            // granting amount 50 with entries 10, 25, 50 and 100 returns the 10 and 25 entries.
            if (ach.type == achievement.type && ach.amount < achievement.amount) {
                achievements.Add (ach);
            }
        }
        return achievements;
    }

    public void TryToGrantAchievement (Achievement a) {
        if (a == null) return;

 System.Action<bool> callbackAchievementStatus = (bool success) => {
            if (success) {
                Debug.Log ("CLAWBERT TryToGrantAchievement callback success: PlayerManager.Instance.HasReceivedAnyAchievement():" + Singleton<PlayerManager>.Instance.HasReceivedAnyAchievement ());
                // just send one notification per general user
                if (!Singleton<PlayerManager>.Instance.HasReceivedAnyAchievement ()) {
                    // The flag is set and saved before the past achievements are granted, so their
                    // own callbacks find it true and do not start another cascade.
                    Singleton<PlayerManager>.Instance.SetAchievementReceivedFlag (true);
                    Singleton<PlayerManager>.Instance.SavePlayer ();

                    List<Achievement> pastAchievements = GetPreviousAchievementsByAmount (a);
                    Debug.Log ("CLAWBERT TryToGrantAchievement callback success: pastAchievements:" + pastAchievements);
                    // grant past achievements
                    if (pastAchievements != null && pastAchievements.Count > 0) {
                        foreach (Achievement achievement in pastAchievements) {
                            TryToGrantAchievement (achievement);
                        }
                    }
                }
            }
        };

        // 100f reports the achievement as fully complete, and the callback above runs when the
        // report finishes.
        GooglePlayManager.ReportProgress (a.id, 100f, callbackAchievementStatus);
    }

    /// <summary>
    /// Overload for callers that know only the type and amount. When no entry matches, the lookup
    /// yields null and the grant does nothing.
    /// </summary>
    public void TryToGrantAchievement (AchievementType type, int amount) {
        Achievement a = GetAchievementByTypeAndAmount (type, amount);
        TryToGrantAchievement (a);
    }

}
