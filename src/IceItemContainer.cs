using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row in an IceItemContainer's chain.
/// </summary>
public class IceMoveItem
{
	public IceMoveItem First;
	public IceMoveItem Next;
	public Transform Trans;
}

/// <summary>
/// Lays its child rows out one under another by ItemSize and chains them from First through Next.
/// </summary>
public class IceItemContainer : MonoBehaviour, IItemLayer
{
	public Vector2 ItemSize { get; set; }

	public IceMoveItem MoveItem { get; private set; }

	public List<Transform> ActiveItems
	{
		get
		{
			List<Transform> list = new List<Transform>();
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.activeSelf) list.Add(transform.GetChild(i));
			}
			return list;
		}
	}

	public void Reposition()
	{
		MoveItem = null;
		IceMoveItem last = null;
		for (int i = 0; i < transform.childCount; i++)
		{
			IceMoveItem item = new IceMoveItem { Trans = transform.GetChild(i) };
			item.Trans.localPosition = new Vector3(0, -i * ItemSize.y, 0);
			if (last == null) MoveItem = item; else last.Next = item;
			item.First = MoveItem;
			last = item;
		}
	}
}
