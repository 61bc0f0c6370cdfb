/*
 * Wraps pooled pickup GameObjects. Init fills one pool per entry of Global.ITEM_NAME, under key
 * 300 plus the index. CreateInstance takes a GameObject from that pool and wraps it in a new Item,
 * and deactivating the Item returns the GameObject to the same key. Each frame, Update pulls the
 * item toward a magnet target and spins it, or for type 4 flashes a warning sprite once as the
 * player's car comes near.
 */
using System;
using UnityEngine;
using IceEngine.Utils;

/// <summary>
/// 物体
/// </summary>
public class Item : DeObject
{
	public const int ITEM_STATE_IDLE = 0;
	public const int ITEM_STATE_MOVING = 1;
	private const float rotate_speed = 3;
	private const float moving_speed = 45f;
	public static Vector3[] InitPositions = new Vector3[Global.ITEM_NAME.Length];
	
	public int Type;
	private float item_rotate_angle = 0f;
	private bool _isMoving = false, isShowAttention = false;
	private Transform _moveTarget;
	private BoxCollider collider;

	private Item(int type, Vector3 pos, Transform trans)
	: base(trans)
	{
		this.Type = type;
		_isMoving = false;
		_moveTarget = null;

		// The first instance of each type records its prefab's position, and later instances take
		// their height from it, so only x and z come from pos.
		if (InitPositions[type] == Global.ITEM_UNINIT_POS)
		{
			InitPositions[type] = trans.position;
		}
		transform.position = new Vector3(pos.x, InitPositions[type].y, pos.z);
		transform.parent = null;
		
		SetActive(true, true);
		
		// cache BoxCollider
		collider = transform.GetComponent<BoxCollider>();
	}

	/// <summary>
	/// Hits the test.
	/// </summary>
	/// <returns><c>true</c>, if test was hit, <c>false</c> otherwise.</returns>
	/// <param name="bounds">Bounds.</param>
	public bool HitTest(Bounds bounds)
	{
		if (collider != null)
		{
			return collider.bounds.Intersects(bounds);
		}
		return false;
	}

	/**
	 *  激活、反激活物体
	 */
	public override void SetActive(bool value, bool recursively = true)
	{
		base.SetActive(value, recursively);
		if (!value)
		{
			// The key 300 + Type must match the one Init and CreateInstance use, or the object
			// lands in another type's pool.
			SafeObjPool<GameObject>.Add(300 + Type, transform.gameObject);
		}
	}

	/// <summary>
	/// 移动到磁铁上
	/// </summary>
	/// <param name="target">Target.</param>
	public void MoveTo(Transform target)
	{
		if (transform == null)
		{
			return;
		}
		this._moveTarget = target;
		_isMoving = true;
	}

	public void Update()
	{
		if (transform == null)
		{
			return;
		}
		// Moving needs both a target from MoveTo and the global magnet flag. The item then heads
		// at 45 units per second toward a point 5 units past the target in z.
		if (Global.isShowMagnet && _moveTarget != null)
		{
			Vector3 moveTargetPos = _moveTarget.position;
			moveTargetPos.z += 5;
			transform.position = Vector3.MoveTowards(transform.position, moveTargetPos, Time.deltaTime * moving_speed);
		}
		
		item_rotate_angle += rotate_speed;
		// The angle grows 3 degrees per frame, whatever the frame time: for example, 357 goes to
		// 360, then 363 resets to 0.
		if (item_rotate_angle > 360)
		{
			item_rotate_angle = 0;
		}
		
		if (Type == 4)
		{
			if (!isShowAttention)
			{
				float deltaZ = transform.position.z - Game.Instance.mycarTrans.position.z;
				// This fires once per Item, when the item is 0 to 400 units ahead of the player.
				// The delayed hide checks transform because Dispose may clear it within the 2
				// seconds.
				if (deltaZ > 0 && deltaZ <= 400)
				{
					isShowAttention = true;
					GameUI.Instance.ShowAttentionSprite(transform.position.x, true);
					DelayInvoke.delayDo(()=>{
						if (transform != null) GameUI.Instance.ShowAttentionSprite(transform.position.x, false); }, 2f);
				}
			}
		}
		else
		{
			transform.eulerAngles = new Vector3(0, item_rotate_angle, 0);
		}
    }
	
	public void RemoveItemCollider()
	{
		if (transform != null)
		{
			var boxColl = transform.GetComponent<BoxCollider>();
			if (boxColl) Destroy(boxColl);
		}
	}

	public override void Dispose()
	{
		if (transform)
		{
			SetActive(false, true);
			// SetActive must run first, because it needs transform to return the GameObject to the
			// pool. Afterwards the null transform makes MoveTo, Update and RemoveItemCollider
			// return early.
			transform = null;
		}
	}

	/// <summary>
	/// Init
	/// </summary>
	public static void Init()
	{
		string[] ITEM_NAME = Global.ITEM_NAME;
		for (int i = 0; i < ITEM_NAME.Length; ++i)
		{
			int key = 300 + i;
			int size = Global.P_SIZE_ITEM[i];
			SafeObjPool<GameObject>.Init(key, size, false);

			for (int j = 0; j < size; ++j)
			{
				var obj = GameScene.LoadGameObject(ITEM_NAME[i]);
				obj.SetActiveRecursively(false);
				SafeObjPool<GameObject>.Add(key, obj);
			}
		}
	}

	/**
	 *  生成创建
	 */
	public static Item CreateInstance(int type, Vector3 pos)
	{
		GameObject obj = SafeObjPool<GameObject>.Get(300 + type);
		if (obj == null)
		{
			return null;
		}

		return new Item(type, pos, obj.transform);
	}

	/**
	 * 是否正在移动
	 */
	public bool isMoving
	{
		get
		{
			return _isMoving;
		}
	}
}
