using System.Collections.Generic;

namespace IceEngine.Utils
{
	/// <summary>
	/// Pools of reusable objects by key. Get returns null when a pool is empty.
	/// </summary>
	public static class SafeObjPool<T> where T : class
	{
		static readonly Dictionary<int, Stack<T>> pools = new Dictionary<int, Stack<T>>();
		static readonly Dictionary<int, int> limits = new Dictionary<int, int>();

		/// <summary>
		/// Starts the pool under key afresh. A fixed pool drops objects added beyond size.
		/// </summary>
		public static void Init(int key, int size, bool fixedSize)
		{
			pools[key] = new Stack<T>(size);
			limits[key] = fixedSize ? size : int.MaxValue;
		}

		/// <summary>
		/// Adding to a key that was never Init makes an open pool.
		/// </summary>
		public static void Add(int key, T obj)
		{
			if (!pools.ContainsKey(key))
			{
				Init(key, 0, false);
			}
			if (pools[key].Count < limits[key])
			{
				pools[key].Push(obj);
			}
		}

		public static T Get(int key)
		{
			Stack<T> pool;
			return pools.TryGetValue(key, out pool) && pool.Count > 0 ? pool.Pop() : null;
		}
	}
}
