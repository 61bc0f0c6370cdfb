/*
 * Spawns pooled traffic cars. Init creates two inactive copies of each prefab in
 * Global.instance.npcCarPrefabs, pooled under key 200 plus the prefab index. GenerateNpcCars takes
 * a random type from its pool, gives it a random speed and lane, and places it ahead of the
 * player's car. Deactivating a car returns its GameObject to the same pool.
 */
using System;
using UnityEngine;
using IceEngine.Utils;

/// <summary>
/// NpcCar
/// </summary>
public class NpcCar : Car
{
	private static float _lastGenerateTime = 0;	// 上次创建时间

	private NpcCar(int type, Transform trans) : base(type, trans)
	{
	}

	public override void SetActive(bool value, bool recursively = true)
	{
		if (transform)
		{
			base.SetActive(value, true);
			if (!value)
			{
				SafeObjPool<GameObject>.Add(200 + Type, transform.gameObject);
			}
		}
	}
	
	private static NpcCar CreateInstance(int type)
	{
		// Type创建对象
		GameObject obj = SafeObjPool<GameObject>.Get(200 + type);
		if (obj == null)
		{
			return null;
		}
		return new NpcCar(type, obj.transform);
	}
	
	/// <summary>
	/// 初始化NpcCar
	/// </summary>
	public static void Init()
	{
		if (Global.instance.npcCarPrefabs == null)
		{
			return;
		}
		for (int i = 0, len = Global.instance.npcCarPrefabs.Length; i < len; ++i)
		{
			int key = 200 + i;
			int size = 2;
			SafeObjPool<GameObject>.Init(key, size, false);

			GameObject go;
			for (int j = 0; j < size; ++j)
			{
				go = (GameObject)GameObject.Instantiate(Global.instance.npcCarPrefabs[i]);
				go.SetActive(false);
				SafeObjPool<GameObject>.Add(key, go);
			}
		}
	}
	
	/// <summary>
	/// 生成汽车
	/// </summary>
	public static void GenerateNpcCars()
	{
		// Spawning waits until a second has passed since the last success and the active car count
		// is within Global.maxNpcCarNum. An empty pool leaves the timestamp unchanged, so the next
		// call retries.
		if ((Time.time - _lastGenerateTime < 1) || (Car.activeCars.Count > Global.maxNpcCarNum))
		{
			return;
		}
		if (Global.instance.npcCarPrefabs == null)
		{
			return;
		}
		var car = NpcCar.CreateInstance(UnityEngine.Random.Range(0, Global.instance.npcCarPrefabs.Length));

		if (car == null)
		{
			return;
		}
		car.Speed = UnityEngine.Random.Range(Global.NPC_CAR_SPEED[0], Global.NPC_CAR_SPEED[1]);
		car.SetX(Global.RANDOM_OBJ_POSX[UnityEngine.Random.Range(0, Global.RANDOM_OBJ_POSX.Length)], false);

		car.SetY(originPosY[car.transform.name], false);

		float carPlayerZ = Game.Instance.mycarTrans.position.z + 100f;
		// Cars appear 100 units past the player plus a random gap: a player at z 500 with a gap of
		// 50 gives z 650.
		car.SetZ(carPlayerZ + UnityEngine.Random.Range(Global.NPC_CAR_SPACE[0], Global.NPC_CAR_SPACE[1]), false);
		
		_lastGenerateTime = Time.time;
	}
}
