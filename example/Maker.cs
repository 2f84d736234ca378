using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds objects as the editor would: a prefab is made inactive, filled and registered as an
/// asset, so nothing on it wakes until it is instantiated; Fill gives every unset inspector
/// reference (texts, sprites, child objects, widgets) a child object of its own, as a prefab's
/// author wires them.
/// </summary>
public static class Maker
{
	// Array lengths for "Type.field" (or plain "field"); other unset arrays get DefaultLength.
	public static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>();
	public const int DefaultLength = 4;

	/// <summary>
	/// An object with these components, under parent; without a parent it is a root left
	/// inactive, to be activated (scene object) or registered (prefab) once built.
	/// </summary>
	public static GameObject Obj(string name, Transform parent, params Type[] comps)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		else
			go.SetActive(false);
		foreach (Type t in comps)
		{
			if (go.GetComponent(t) == null)
				go.AddComponent(t);
		}
		return go;
	}

	/// <summary>A filled prefab, registered as an asset under path.</summary>
	public static GameObject Prefab(string path, string name, params Type[] comps)
	{
		GameObject go = Obj(name, null, comps);
		Fill(go);
		return Register(path, go);
	}

	/// <summary>Registers a built root as an asset (it leaves the scene) and marks it active for its copies.</summary>
	public static GameObject Register(string path, GameObject go)
	{
		Host.AddResource(path, go);
		go.SetActive(true);
		return go;
	}

	/// <summary>Fills every component on go (its children made here are filled as they are made).</summary>
	public static void Fill(GameObject go)
	{
		foreach (Component c in go.GetComponents<Component>())
			FillFields(c, go.transform, 0);
	}

	static void FillFields(object target, Transform owner, int depth)
	{
		if (target == null || depth > 4)
			return;
		for (Type t = target.GetType(); t != null && t != typeof(object) && !IsEngine(t); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral)
					continue;
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
					continue;
				object cur = f.GetValue(target);
				object made = Make(f.FieldType, f.Name, t.Name + "." + f.Name, owner, cur, depth);
				if (made != null)
					f.SetValue(target, made);
			}
		}
	}

	static bool IsEngine(Type t)
	{
		string ns = t.Namespace ?? "";
		return ns.StartsWith("UnityEngine") || ns.StartsWith("HutongGames") || ns.StartsWith("DG.");
	}

	static bool IsNull(object o)
	{
		return o == null || (o is Object uo && uo == null);
	}

	static object Make(Type t, string name, string key, Transform owner, object cur, int depth)
	{
		if (typeof(Object).IsAssignableFrom(t))
			return IsNull(cur) ? MakeUnity(t, name, owner, depth) : null;
		if (t.IsArray)
		{
			Type et = t.GetElementType();
			Array arr = cur as Array;
			if (arr == null || arr.Length == 0)
			{
				int n;
				if (!Lengths.TryGetValue(key, out n) && !Lengths.TryGetValue(name, out n))
					n = DefaultLength;
				arr = Array.CreateInstance(et, n);
			}
			for (int i = 0; i < arr.Length; i++)
			{
				object e = Make(et, name + i, key, owner, arr.GetValue(i), depth);
				if (e != null)
					arr.SetValue(e, i);
			}
			return arr;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			return cur == null ? Activator.CreateInstance(t) : null;
		if (t == typeof(AnimationCurve))
			return cur == null ? new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f)) : null;
		if (t.IsPrimitive || t.IsEnum || t == typeof(string) || IsEngine(t) || !t.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(t))
			return null;
		if (t.IsAbstract || t.IsInterface)
			return null;
		if (cur == null)
		{
			if (!t.IsValueType && t.GetConstructor(Type.EmptyTypes) == null)
				return null;
			cur = Activator.CreateInstance(t);
		}
		FillFields(cur, owner, depth + 1);
		return cur;
	}

	static object MakeUnity(Type t, string name, Transform owner, int depth)
	{
		if (t == typeof(Sprite))
			return Resources.Load<Sprite>("blank/" + name);
		if (t == typeof(GameObject))
			return Obj(name, owner, typeof(SpriteRenderer));
		if (t == typeof(Transform))
			return Obj(name, owner, typeof(SpriteRenderer)).transform;
		if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Behaviour))
			return null;
		// Scene singletons are wired by the scene, never made as a widget.
		if (depth > 3 || t.GetField("Instance", BindingFlags.Public | BindingFlags.Static) != null)
			return null;
		// UI components sit on RectTransforms, as in Unity.
		GameObject go = t.Namespace == "UnityEngine.UI" ? Obj(name, owner, typeof(RectTransform)) : Obj(name, owner);
		Component c = go.GetComponent(t);
		if (c == null)
			c = go.AddComponent(t);
		FillFields(c, go.transform, depth + 1);
		return c;
	}

	/// <summary>Active objects found from the given roots, depth first.</summary>
	public static IEnumerable<Transform> Walk(Transform root)
	{
		if (root == null || !root.gameObject.activeSelf)
			yield break;
		yield return root;
		for (int i = 0; i < root.childCount; i++)
		{
			foreach (Transform t in Walk(root.GetChild(i)))
				yield return t;
		}
	}
}
