using UnityEngine;

/// <summary>
/// Spawns from a named pool. Nothing is pooled here: each spawn is a new instance.
/// </summary>
public static class PoolManagerUtility
{
	public static Transform Spawn(string pool, GameObject prefab, Vector3 pos, Quaternion rot, Transform parent)
	{
		Transform t = Object.Instantiate(prefab).transform;
		t.SetParent(parent);
		t.position = pos;
		t.rotation = rot;
		return t;
	}
}
