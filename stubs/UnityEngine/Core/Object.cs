// Stand-in for Unity's Object: a name, destroyed objects compare equal to null, Instantiate/Destroy/Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's, ToString here gives only the name, without the type in brackets.
	/// </summary>
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;

		public virtual string name
		{
			get => m_Name;
			set => m_Name = value;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
				return Cloner.Clone(go, go);
			if (original is Component c)
				return Cloner.Clone(c.gameObject, c);
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Removed at the end of the frame; a GameObject takes its children with it.
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Any GameObject is marked here, even one that has a parent, whereas Unity warns that
			// DontDestroyOnLoad works only on root objects.
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.dontDestroy = true;
		}

		// Active scene objects and their components.
		static IEnumerable<Object> Active()
		{
			foreach (GameObject go in Host.SceneObjects())
				if (go.activeInHierarchy)
				{
					yield return go;
					foreach (Component c in go.components)
						yield return c;
				}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Active())
				if (type.IsInstanceOfType(o))
					return o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Active())
				if (o is T t)
					list.Add(t);
			return list.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}
}
