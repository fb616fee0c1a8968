/*
 * Public static map from currency codes to their display names.
 */
using System.Collections.Generic;

public static class CurrenciesDicticionary
{
     public static Dictionary<string, string> dict = new Dictionary<string, string>() {{"COIN", "Coins"},{"GEM", "Gems"}, {"PREMIUM", "Real money"}};
}
