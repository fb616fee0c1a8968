using UnityEngine;
using System;

public class DebugFunctions : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.gameObject.SetActive (false);
	}

	public void ShowAd()
	{
		Action<bool> ss = (result) => {
			if (result)
				Debug.Log("Ad viewed!");
			else
				Debug.Log("Ad cancelled");
		};
		Singleton<AdManager>.Instance.RewardWithAd(ss);
	}

	public void DeleteProfile()
	{
	}
}
