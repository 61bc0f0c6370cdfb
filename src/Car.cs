using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A car on the road: it drives on along z at Speed and is disposed once behind the player.
/// </summary>
public class Car : DeObject
{
	public enum TURN_DIR
	{
		NORMAL,
		LEFT,
		RIGHT
	}

	/// <summary>
	/// Cars on the road, the police car among them while it is out.
	/// </summary>
	public static List<Car> activeCars = new List<Car>();

	/// <summary>
	/// Ground height of each car model by transform name, taken from its first car.
	/// </summary>
	public static Dictionary<string, float> originPosY = new Dictionary<string, float>();

	public int Type;
	public bool IsCollider;
	public bool isOvertaked;
	public TURN_DIR dir;
	public Collider collider;
	protected byte _state;

	public Car(int type, Transform trans) : base(trans)
	{
		Type = type;
		collider = trans.GetComponent<Collider>();
		if (!originPosY.ContainsKey(trans.name))
		{
			originPosY[trans.name] = trans.position.y;
		}
		SetActive(true, true);
	}

	public float Speed { get; set; }

	public virtual byte state
	{
		get { return _state; }
		set { _state = value; }
	}

	public bool active
	{
		get { return transform != null && transform.gameObject.activeSelf; }
	}

	public override void SetActive(bool value, bool recursively = true)
	{
		base.SetActive(value, recursively);
		activeCars.Remove(this);
		if (value)
		{
			activeCars.Add(this);
		}
	}

	public void SetX(float x, bool relative)
	{
		Vector3 pos = transform.position;
		pos.x = relative ? pos.x + x : x;
		transform.position = pos;
	}

	public void SetY(float y, bool relative)
	{
		Vector3 pos = transform.position;
		pos.y = relative ? pos.y + y : y;
		transform.position = pos;
	}

	public void SetZ(float z, bool relative)
	{
		Vector3 pos = transform.position;
		pos.z = relative ? pos.z + z : z;
		transform.position = pos;
	}

	public float GetX()
	{
		return transform.position.x;
	}

	public float GetZ()
	{
		return transform.position.z;
	}

	public void Turn(TURN_DIR d)
	{
		dir = d;
		transform.eulerAngles = new Vector3(0, d == TURN_DIR.LEFT ? -10 : d == TURN_DIR.RIGHT ? 10 : 0, 0);
	}

	protected virtual void Update()
	{
		SetZ(Speed * Time.deltaTime, true);
		if (GetZ() < Game.Instance.mycarTrans.position.z - 20)
		{
			Dispose();
		}
	}

	/// <summary>
	/// Runs a frame of the police car, which also clears crashed cars, then of every other car.
	/// </summary>
	public static void UpdateCars(Car police)
	{
		police.Update();
		foreach (Car car in activeCars.ToArray())
		{
			if (car != police && car.transform != null) car.Update();
		}
	}

	public static void AddRigidOnCar(Car car)
	{
		if (car.transform.GetComponent<Rigidbody>() == null)
		{
			car.transform.gameObject.AddComponent<Rigidbody>();
		}
	}

	public override void Dispose()
	{
		if (transform)
		{
			SetActive(false, true);
			transform = null;
		}
	}
}
