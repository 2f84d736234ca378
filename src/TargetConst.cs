/*
 * Serializable constant record pairing a target id with its prefab resource.
 */
using System;

[Serializable]
public class TargetConst
{
	public string id;
	public DCResourceObject targetPrefabRsc;
}
