//Stand-in for the object pool script's Spawn extension: places a new copy of the prefab, with no pooling.
using UnityEngine;

public static class ObjectPool {
	
	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation) {
		return Object.Instantiate(prefab, position, rotation);
	}
}
