// Stand-in for the lxutil singleton helper: creates one object holding a T the first time, and
// returns that one after.
using UnityEngine;

namespace lxutil
{
	public static class SingletonDynamicManager<T> where T : Component
	{
		static T instance;

		public static T SingletonAndCreate()
		{
			if (instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
