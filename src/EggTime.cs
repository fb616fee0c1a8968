/*
 * Looks up an egg's time and speed-up cost from rows keyed by toysUnlockedAmount and rarity. Two
 * static caches are built from the Items/EggTime rows on first use: the distinct
 * toysUnlockedAmount values, and a table keyed by that value's text and then by rarity. A raw
 * amount is snapped down to one of those values before indexing the table, and GetCoinCost scales
 * that row's full speed-up cost by the time left.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;

public class EggTime: BaseDAO {

	public int toysUnlockedAmount;
	public string rarity;
	public int time;
	public int coinsSpeedUpCost;

	static List<int> unlockedAmount = new List<int>();
	static Dictionary<string, Dictionary<string, EggTime>> eggTimesByAmountAndRarity = new Dictionary<string, Dictionary<string, EggTime>>();

	public static EggTime Create(JsonData passedData){
		return new EggTime{
			data = passedData,
			toysUnlockedAmount = passedData.Keys.Contains("toysUnlockedAmount") ? int.Parse(passedData["toysUnlockedAmount"].ToString()) : 0,
			rarity = passedData.Keys.Contains("rarity") ? passedData["rarity"].ToString() : string.Empty,
			time = passedData.Keys.Contains("time") ? int.Parse(passedData["time"].ToString()) : 0,
			coinsSpeedUpCost = passedData.Keys.Contains("coinsSpeedUpCost") ? int.Parse(passedData["coinsSpeedUpCost"].ToString()) : 0,
		};
	}

	public static List<EggTime> Create(List<JsonData> passedData){
		List<EggTime> returnList = new List<EggTime>();
		foreach(JsonData data in passedData){
			EggTime EggTime = new EggTime();
			EggTime.data = data;
			EggTime.toysUnlockedAmount = data.Keys.Contains("toysUnlockedAmount") ? int.Parse(data["toysUnlockedAmount"].ToString()) : 0;
			EggTime.rarity = data.Keys.Contains("rarity") ? data["rarity"].ToString() : string.Empty;
			EggTime.time = data.Keys.Contains("time") ? int.Parse(data["time"].ToString()) : 0;
			EggTime.coinsSpeedUpCost = data.Keys.Contains("coinsSpeedUpCost") ? int.Parse(data["coinsSpeedUpCost"].ToString()) : 0;

			returnList.Add(EggTime);
		}
		return returnList;
	}

    public static List<int> GetUnlockedAmountList(){
		// Distinct values kept in row order. An empty cache triggers the scan, so if the table has
		// no rows the scan repeats on each call.
		if (unlockedAmount.Count == 0){
			foreach (JsonData data in BaseDAO.GetAllFromCategoryName("Items","EggTime")) {
				int currentAmount = int.Parse(data["toysUnlockedAmount"].ToString());
				if (unlockedAmount.IndexOf(currentAmount) == -1){
					unlockedAmount.Add(currentAmount);
				}
			}
		}
		return unlockedAmount;
	}

	public static Dictionary<string, Dictionary<string, EggTime>> GetEggTimesByUnlockedAmountAndRarity(){
		if (eggTimesByAmountAndRarity.Count == 0){
			foreach (JsonData data in BaseDAO.GetAllFromCategoryName("Items","EggTime")) {
				if (!eggTimesByAmountAndRarity.ContainsKey(data["toysUnlockedAmount"].ToString())){
					eggTimesByAmountAndRarity.Add(data["toysUnlockedAmount"].ToString(), new Dictionary<string, EggTime>());
				}
				// Add throws if two rows share both toysUnlockedAmount and rarity.
				eggTimesByAmountAndRarity[data["toysUnlockedAmount"].ToString()].Add(data["rarity"].ToString(), EggTime.Create(data));
			}
		}
		return eggTimesByAmountAndRarity;
	}

	private static int GetUnlockedAmount(int amount){
		int[] unlockedAmounts = EggTime.GetUnlockedAmountList().ToArray();
		int last = 0;
		// Assumes ascending values, since the walk stops at the first one above amount. With [0,
		// 5, 10] and amount 7, last becomes 0, then 5, and 10 stops the loop, giving 5. An amount
		// below the first value returns 0.
		for (int i = 0; i < unlockedAmounts.Length; i++){
			if (unlockedAmounts[i] > amount){
				return last;
			}
			last = unlockedAmounts[i];
		}
		return last;
	}

	public static EggTime GetEggTimeByAmountAndRarity(int amount, string eggRarity){
		int amountUnlockedIndex = GetUnlockedAmount(amount);
		// A missing threshold or rarity key throws KeyNotFoundException.
		return GetEggTimesByUnlockedAmountAndRarity()[amountUnlockedIndex.ToString()][eggRarity];
	}

	public static int GetCoinCost(int amount, string eggRarity, float timeLeftPercentage){
		EggTime eggTime = GetEggTimeByAmountAndRarity(amount, eggRarity);
		int fullCost = eggTime.coinsSpeedUpCost;
		// Rounds up to a multiple of 10 with a floor of 10: fullCost 250 and 0.37 left give
		// ceil(92.5)=93, then ceil(9.3)*10=100, while 0.01 left gives 3, which is raised to 10.
		float costPrice = Mathf.Ceil(Math.Max(Mathf.Ceil(timeLeftPercentage * fullCost), 10) / 10) * 10;

		return Mathf.RoundToInt(costPrice);
	}

    public static void Prefetch() {
		EggTime.GetUnlockedAmountList();
		EggTime.GetEggTimesByUnlockedAmountAndRarity();
    }
    
}
