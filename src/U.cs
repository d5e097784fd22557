/*
 * Static helpers. They keep a stack of open windows, where removing from an empty stack does
 * nothing, and load a prefab lazily, filling only a reference that is unset or destroyed. They
 * also search the scene by type.
 */
using System.Collections.Generic;
using UnityEngine;

public class U
{
	public static readonly Stack<GameObject> windows = new Stack<GameObject>();

	public static void AddToStack(GameObject window)
	{
		windows.Push(window);
	}

	public static void RemoveFromStack()
	{
		if (windows.Count > 0)
		{
			windows.Pop();
		}
	}

	public static void LoadPrefabIfNeeded(ref GameObject prefab, string path)
	{
		if (!prefab)
		{
			prefab = Resources.Load(path) as GameObject;
		}
	}

	public static T[] FindObjectsOfType<T>() where T : Object
	{
		return Object.FindObjectsOfType<T>();
	}
}
