/*
 * Base for scene singletons, caching one instance per T. GetSingleton takes the first T in the
 * scene and scans again once the cached one is destroyed. When none is found and create is true,
 * it makes a new object carrying T.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T GetSingleton(bool create = true)
	{
		if (!instance)
		{
			T[] found = FindObjectsOfType<T>();
			instance = found.Length > 0 ? found[0] : null;
			if (!instance && create)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
		}
		return instance;
	}
}
