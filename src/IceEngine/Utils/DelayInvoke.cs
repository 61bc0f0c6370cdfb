using System;
using UnityEngine;

namespace IceEngine.Utils
{
	/// <summary>
	/// Runs an action once, after the given seconds of frames.
	/// </summary>
	public class DelayInvoke : MonoBehaviour
	{
		Action action;
		float left;

		public static void delayDo(Action action, float seconds)
		{
			DelayInvoke d = new GameObject("DelayInvoke").AddComponent<DelayInvoke>();
			d.action = action;
			d.left = seconds;
		}

		void Update()
		{
			left -= Time.deltaTime;
			if (left <= 0)
			{
				Destroy(gameObject);
				action();
			}
		}
	}
}
