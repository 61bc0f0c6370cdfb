using UnityEngine;

/// <summary>
/// A pooled scene object driven by code, such as an item or a car.
/// </summary>
public class DeObject
{
	public Transform transform;

	public DeObject(Transform trans)
	{
		transform = trans;
	}

	public virtual void SetActive(bool value, bool recursively = true)
	{
		if (recursively)
		{
			transform.gameObject.SetActiveRecursively(value);
		}
		else
		{
			transform.gameObject.SetActive(value);
		}
	}

	public virtual void Dispose()
	{
		SetActive(false, true);
	}

	protected static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}
