// Part of the engine stand-in: Instantiate's deep copier. Serialized fields are copied deeply (identity map for cycles); references into the copied hierarchy are remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{

		// Clones root's hierarchy, names it "<name>(Clone)", activates it, and returns the copy of `wanted`.
		internal static Object Clone(GameObject root, Object wanted)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject copy = Copy(root, null, map, pairs);
			copy.name = root.name + "(Clone)";
			foreach ((Component src, Component dst) in pairs)
				CopyFields(src, dst, src.GetType(), map);
			copy.building = false;
			copy.Refresh(false);
			return (Object)map[wanted];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			Transform st = src.transform;
			Transform t = (Transform)Activator.CreateInstance(st.GetType(), true);
			GameObject go = new GameObject(src.name, t, parent == null);
			go.m_Active = src.m_Active;
			go.tag = src.tag;
			go.layer = src.layer;
			t.m_LocalPosition = parent == null ? st.position : st.m_LocalPosition;
			t.m_LocalRotation = parent == null ? st.rotation : st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			if (parent != null)
				t.SetParentRaw(parent);
			map[src] = go;
			map[st] = t;
			pairs.Add((st, t));
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component cc = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
					if (c is Behaviour b)
						((Behaviour)cc).m_Enabled = b.m_Enabled;
					map[c] = cc;
					pairs.Add((c, cc));
				}
			foreach (Transform child in st.children)
				if (!child.destroyed)
					Copy(child.gameObject, t, map, pairs);
			return go;
		}

		// Unity's rule: public or [SerializeField] fields, not [NonSerialized], not static.
		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
		{
			// Readonly fields are copied too, though Unity's serializer leaves readonly fields
			// out.
			for (Type t = type; t != null && !IsBase(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && TryCopy(f.GetValue(src), map, out object v))
						f.SetValue(dst, v);
		}

		static bool IsBase(Type t) => t == typeof(object) || t == typeof(ValueType) || t == typeof(Object) || t == typeof(Component)
			|| t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);

		static bool IsSerializable(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (t.IsDefined(typeof(SerializableAttribute), false))
					return true;
			return false;
		}

		// False when the value is not serialized (delegates, dictionaries, other classes): the copy keeps its constructor's value.
		static bool TryCopy(object v, Dictionary<object, object> map, out object r)
		{
			r = v;
			// A null field stays null in the copy, while Unity's serializer gives a null field of
			// a custom serializable class a new default instance.
			if (v == null || v is string || v is Type)
				return true;
			if (v is Object o)
			{
				if (map.TryGetValue(o, out object mapped))
					r = mapped;
				return true;
			}
			if (v is Delegate)
				return false;
			Type t = v.GetType();
			bool system = t.Namespace != null && t.Namespace.StartsWith("System");
			if (t.IsPrimitive || t.IsEnum || (t.IsValueType && system))
				return true;
			if (t.IsValueType)
			{
				// v is a boxed copy already; only its serialized fields need deep copies.
				CopyFields(v, v, t, map);
				return true;
			}
			// Shared objects and cycles stay shared in the copy through the map, while Unity's
			// serializer copies a plain class separately for each field unless it is
			// [SerializeReference].
			if (map.TryGetValue(v, out object done))
			{
				r = done;
				return true;
			}
			if (v is Array a && a.Rank == 1)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = r = n;
				for (int i = 0; i < a.Length; i++)
					if (TryCopy(a.GetValue(i), map, out object e))
						n.SetValue(e, i);
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				map[v] = r = n;
				foreach (object e in (IList)v)
					if (TryCopy(e, map, out object x))
						n.Add(x);
				return true;
			}
			if (system || !IsSerializable(t))
				return false;
			// The copy keeps the value's runtime type, while Unity stores a derived object under
			// its field's declared type.
			object copy = New(t);
			map[v] = r = copy;
			CopyFields(v, copy, t, map);
			return true;
		}

		static object New(Type t)
		{
			try
			{
				return Activator.CreateInstance(t, true);
			}
			catch (MissingMethodException)
			{
				return RuntimeHelpers.GetUninitializedObject(t);
			}
		}
	}
}
