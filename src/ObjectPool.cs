using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps recycled instances of a prefab to be spawned again instead of instantiated.
/// </summary>
public static class ObjectPool {
	
	private static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();
	private static Dictionary<Component, Component> prefabs = new Dictionary<Component, Component>();
	
	public static void CreatePool<T>(this T prefab) where T : Component {
		if (!pools.ContainsKey(prefab)) {
			pools[prefab] = new List<Component>();
		}
	}
	
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component {
		List<Component> pool;
		if (pools.TryGetValue(prefab, out pool) && pool.Count > 0) {
			T obj = (T)pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
			obj.transform.position = position;
			obj.gameObject.SetActive(true);
			return obj;
		}
		T spawned = (T)Object.Instantiate(prefab, position, Quaternion.identity);
		prefabs[spawned] = prefab;
		return spawned;
	}
	
	// An instance that did not come from a pool is destroyed.
	public static void Recycle<T>(this T obj) where T : Component {
		Component prefab;
		if (prefabs.TryGetValue(obj, out prefab) && pools.ContainsKey(prefab)) {
			obj.gameObject.SetActive(false);
			pools[prefab].Add(obj);
		} else {
			Object.Destroy(obj.gameObject);
		}
	}
}
