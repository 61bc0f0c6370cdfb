using System;
using UnityEngine;

/// <summary>
/// Game data and the run's shared state. The scene's Global object holds the car prefabs.
/// </summary>
public class Global : MonoBehaviour
{
	public static Global instance;

	public GameObject[] myCars;
	public GameObject[] npcCarPrefabs;

	// One entry per car in car select.
	public static readonly int[] CAR_PRICE = { 0, 2000, 5000, 10000 };
	public static readonly float[] MAX_CAR_SPEED = { 200f, 240f, 300f, 360f };
	public static readonly Vector3[] CAR_ACCS = { new Vector3(0, 0, 12), new Vector3(0, 0, 16), new Vector3(0, 0, 21), new Vector3(0, 0, 27) };
	public static readonly float[] CAR_HANDLE = { 2f, 3f, 4f, 4.5f };

	public static readonly Vector3 START_CAR_SPEED = new Vector3(0, 0, 60);
	public static readonly float[] NPC_CAR_SPEED = { 20f, 40f };
	public static readonly float[] NPC_CAR_SPACE = { 20f, 80f };
	public static readonly float[] RANDOM_OBJ_POSX = { -4f, 0f, 4f };
	public static int maxNpcCarNum = 6;

	public static readonly string[] ITEM_NAME = { "Coin", "Magnet", "Speed", "Shield", "Block" };
	public static readonly int[] P_SIZE_ITEM = { 6, 2, 2, 2, 2 };
	/// <summary>
	/// Equal to an unset slot of Item.InitPositions, so the first item of a type records its height.
	/// </summary>
	public static readonly Vector3 ITEM_UNINIT_POS = Vector3.zero;
	public const int MAX_SCENE_NUM = 3;

	// Sound ids, as children of IceAudio.
	public static class AU_MAIN { public const int click = 0; }
	public static class AU_GAME { public const int collision = 1; }

	public static bool m_gamePause, isShowMagnet;
	public static float m_distance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the reward video; done gets the coins it is worth once it was watched.
	/// </summary>
	public static void getFreeCoin(Action<int> done)
	{
		RiseSdk.Instance.ShowRewardAd(0, delegate(bool watched) { if (watched) done(1000); });
	}

	public static void getFreeRevive(Action<int> done)
	{
		RiseSdk.Instance.ShowRewardAd(1, delegate(bool watched) { if (watched) done(0); });
	}
}
