// Stand-in for RiseSdk, the ad and rating SDK: each call logs what it would show, and the reward
// video reports itself watched.
using System;
using UnityEngine;

public class RiseSdk
{
	public static readonly RiseSdk Instance = new RiseSdk();

	public void ShowAd(string tag) { Debug.Log("ad: " + tag); }
	public void CloseBanner() { Debug.Log("ad: close banner"); }
	public void Rate() { Debug.Log("ad: rate"); }
	public void ShowMore() { Debug.Log("ad: more games"); }
	public void OnExit() { Debug.Log("ad: exit dialog"); }

	public void ShowRewardAd(int id, Action<bool> done)
	{
		Debug.Log("ad: reward video " + id);
		done(true);
	}
}
