using UnityEngine;

public class SpeedItem : MonoBehaviour
{
	private Transform trans;
	private BoxCollider boxCol;
	void Awake()
	{
		trans = this.transform;
		boxCol = trans.GetComponent<BoxCollider>();
		// Disabled so Unity never calls its update; it is only used for hit tests.
		enabled = false;
	}
	/// <summary>
	/// Hits the test.
	/// </summary>
	/// <returns><c>true</c>, if test was hit, <c>false</c> otherwise.</returns>
	/// <param name="bounds">Bounds.</param>
	public bool hitTest(UnityEngine.Bounds bounds)
	{
		if (boxCol != null)
		{
			// Returns false when the object has no BoxCollider.
			return boxCol.bounds.Intersects(bounds);
		}
		return false;
	}

	public Transform getTrans()
	{
		return this.trans;
	}
}
