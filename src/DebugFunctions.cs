/*
 * Debug panel that deactivates itself on start; its ShowAd asks AdManager for a rewarded ad and
 * logs whether it was viewed or cancelled.
 */
using UnityEngine;
using System;

public class DebugFunctions : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.gameObject.SetActive (false);
	}

	public void ShowAd()
	{
		Action<bool> onResult = (result) => {
			if (result)
				Debug.Log("Ad viewed!");
			else
				Debug.Log("Ad cancelled");
		};
		Singleton<AdManager>.Instance.RewardWithAd(onResult);
	}

	public void DeleteProfile()
	{
	}
}
