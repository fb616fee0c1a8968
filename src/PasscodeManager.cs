/*
 * Redeems passcodes: the input is normalized, checked against the player's used list and looked up
 * in Parameters/Passcode, and a match is recorded as used before its reward is granted according
 * to its gives field.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PasscodeManager : Singleton<PasscodeManager>
{
    public PasscodeManager()
    {

    }

    IEnumerator Start()
    {
        while (!Singleton<InitializationManager>.Instance.IsReady())
        {
            yield return null;
        }
    }
    /// <summary>
    /// Checks if the passcode exists and returns the status it is in.
    /// </summary>
    /// <returns>The passcode status.</returns>
    public PasscodeStatus CheckPasscode(string passcode)
    {
        if (string.IsNullOrEmpty(passcode))
        {
            return PasscodeStatus.INVALID;
        }
        // Example: " abc1 " becomes "ABC1", so stored and used codes are compared in this
        // upper-case form.
        passcode = passcode.Trim().ToUpper();
        if (Singleton<PlayerManager>.Instance.GetUsedPasscodes().IndexOf(passcode) != -1)
        {
            return PasscodeStatus.ALREADY_USED;
        }
        JsonData tempJson = DAO.SearchInsideCategoryByField("Parameters", "Passcode", "passcode", passcode);
        if (tempJson == null)
        {
            return PasscodeStatus.INVALID;
        }
        Passcode passCode = Passcode.Create(tempJson);
        Singleton<AnalyticsManager>.Instance.PasscodeEntered(passcode);
        if (passCode != null)
        {
            // Recorded before granting, so entering the same code again returns ALREADY_USED.
            Singleton<PlayerManager>.Instance.AddUsedPasscode(passcode);
            // A gives value other than COINS, GEMS or HAT still returns VALID, with nothing
            // granted.
            if (passCode.gives == "COINS") Singleton<PasscodeController>.Instance.AddCoins(passCode.amount);
            if (passCode.gives == "GEMS") Singleton<PasscodeController>.Instance.AddGems(passCode.amount);
            if (passCode.gives == "HAT") Singleton<RewardManager>.Instance.RewardPlayer(passCode.rewardId);

            return PasscodeStatus.VALID;
        }
        return PasscodeStatus.INVALID;
    }
}
