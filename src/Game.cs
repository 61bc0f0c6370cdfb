using System.Collections.Generic;
using UnityEngine;
using IceEngine.Patterns;
using IceEngine.Utils;

/// <summary>
/// The game scene's start and its run: the player's car drives on while traffic, the police car,
/// items and road pieces come and go; hitting a car ends the run.
/// </summary>
public class Game : MonoBehaviour
{
	public static Game Instance;

	public Transform mycarTrans;
	public OverDlg overDlg;
	public List<SceneObject> roads;

	PoliceCar police;
	Car crashCar;
	readonly List<Item> items = new List<Item>();
	readonly List<SceneObject> road = new List<SceneObject>();
	float roadEnd;
	float lastItemTime;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Facade.Instance.RegisterMediator(new GameMediator());
		Global.m_gamePause = false;
		Global.m_distance = 0;
		Car.activeCars.Clear();
		mycarTrans = ((GameObject)Object.Instantiate(Global.instance.myCars[LocalDB.selectCar])).transform;

		NpcCar.Init();
		Item.Init();
		police = new PoliceCar(GameScene.LoadGameObject("PoliceCar").transform);
		foreach (SceneObject s in roads)
		{
			SafeObjPool<SceneObject>.Init(400 + s.idx, 1, false);
			s.Init();
		}
		// Each piece starts where the scene put it.
		foreach (SceneObject s in roads)
		{
			SceneObject piece = SafeObjPool<SceneObject>.Get(400 + s.idx);
			piece.Reset();
			piece.gameObject.SetActive(true);
			road.Add(piece);
			roadEnd = piece.transform.position.z + piece.Width;
		}
	}

	void Update()
	{
		if (Global.m_gamePause)
		{
			return;
		}
		float step = Global.START_CAR_SPEED.z * Time.deltaTime;
		mycarTrans.position += new Vector3(0, 0, step);
		Global.m_distance += step;
		GameUI.Instance.score = (int)Global.m_distance;

		NpcCar.GenerateNpcCars();
		police.Active();
		Car.UpdateCars(police);
		UpdateItems();
		UpdateRoad();

		Bounds bounds = mycarTrans.GetComponent<Collider>().bounds;
		foreach (Car car in Car.activeCars)
		{
			if (car.collider.bounds.Intersects(bounds))
			{
				crashCar = car;
				Facade.Instance.SendNotification(UIMediator.PLAY_SOUND, Global.AU_GAME.collision);
				overDlg.Show();
				break;
			}
		}
	}

	/// <summary>
	/// One new item a second, ahead in a random lane; items go once collected or behind.
	/// </summary>
	void UpdateItems()
	{
		if (Time.time - lastItemTime >= 1)
		{
			lastItemTime = Time.time;
			float x = Global.RANDOM_OBJ_POSX[Random.Range(0, Global.RANDOM_OBJ_POSX.Length)];
			Item item = Item.CreateInstance(Random.Range(0, Global.ITEM_NAME.Length), new Vector3(x, 0, mycarTrans.position.z + 150));
			if (item != null)
			{
				items.Add(item);
			}
		}
		Bounds bounds = mycarTrans.GetComponent<Collider>().bounds;
		for (int i = items.Count - 1; i >= 0; i--)
		{
			Item item = items[i];
			if (Global.isShowMagnet)
			{
				item.MoveTo(mycarTrans);
			}
			item.Update();
			if (item.HitTest(bounds) || item.transform.position.z < mycarTrans.position.z - 20)
			{
				item.Dispose();
				items.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// The piece left behind goes back to its pool and comes out again at the road's end.
	/// </summary>
	void UpdateRoad()
	{
		SceneObject first = road[0];
		if (first.transform.position.z + first.Width < mycarTrans.position.z - 20)
		{
			road.RemoveAt(0);
			first.Dispose();
			SceneObject piece = SafeObjPool<SceneObject>.Get(400 + first.idx);
			piece.transform.position = new Vector3(0, 0, roadEnd);
			piece.gameObject.SetActive(true);
			roadEnd += piece.Width;
			road.Add(piece);
		}
	}

	/// <summary>
	/// Goes on after the reward video: the car that was hit is cleared away.
	/// </summary>
	public void Revive()
	{
		if (crashCar != null)
		{
			crashCar.Dispose();
			crashCar = null;
		}
		Global.m_gamePause = false;
	}
}
