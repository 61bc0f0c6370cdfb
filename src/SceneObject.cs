/*
 * Pools road segments. Init hides each segment, stores it in the SceneObject pool under key 400
 * plus idx and records its start position, which Reset restores. Dispose hides the segment and
 * returns it to the same pool. Width gives the segment's length along z from its own MeshRenderer,
 * or otherwise sums the renderers of the Object child under each child named Road.
 */
using UnityEngine;
using IceEngine.Utils;

/// <summary>
/// SceneObject
/// </summary>
public class SceneObject : MonoBehaviour, System.IDisposable
{
    private static Vector3[] InitPositions = new Vector3[Global.MAX_SCENE_NUM];

    public int idx;
    
    private float _width;
	public float Width
	{
		get
		{
			// A _width under 1 means not yet measured, and the computed value is cached for later
			// calls.
			if (_width < 1)
			{
                // 直接子对象是Road，而我们需要的是grandChild,使用Child下的名称为Road
				MeshRenderer m = gameObject.GetComponent<MeshRenderer>();
				if (m != null)
				{
					_width = m.bounds.size.z;
				}
				if (m == null)
				{
					Transform grandChild = null;
					for (int childIdx = 0; childIdx < transform.childCount; ++childIdx)
					{
						if (transform.GetChild(childIdx).name == "Road")
						{
							grandChild = transform.GetChild(childIdx).Find("Object");
							if (grandChild != null)
							{
								m = grandChild.GetComponent<MeshRenderer>();
								if (m != null)
								{
									_width += m.bounds.size.z;
								}
								else
								{
									Debug.LogError("get scene width error! MeshRenderer is Null! at " + transform.name
									               + ", child: " + transform.GetChild(childIdx).name + ", childIdx: " + childIdx);
								}
							}
							else
							{
								Debug.LogError("get scene width error! Object is Null! at " + transform.name
								               + ", child: " + transform.GetChild(childIdx).name + ", childIdx: " + childIdx);
							}
						} // end if
					}// end for
				}
			}
			return _width;
		}
	}
	
	private void Awake()
	{
		// Disabling the component stops Unity from calling its per-frame methods.
		enabled = false;
	}
	
	public void Init()
	{
		enabled = false;
		gameObject.SetActive(false);
		SafeObjPool<SceneObject>.Add(400 + idx, this);
		InitPositions[idx] = transform.position;
	}
	
	public void Reset()
	{
		transform.position = InitPositions[idx];
	}
	
	public void Dispose()
	{
		gameObject.SetActive(false);
		SafeObjPool<SceneObject>.Add(400 + idx, this);
	}
}
