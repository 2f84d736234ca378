// Part of the engine stand-in: finds and calls message methods (Awake, Update, SendMessage targets) by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		// Methods of that name, public or private, declared on the class or a base class below MonoBehaviour.
		static MethodInfo[] Methods(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition)
						list.Add(m);
			return cache[(type, name)] = list.ToArray();
		}

		internal static MethodInfo Find(Type type, string name, object value, bool hasValue)
		{
			MethodInfo[] ms = Methods(type, name);
			if (hasValue)
				foreach (MethodInfo m in ms)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						return m;
				}
			foreach (MethodInfo m in ms)
				if (m.GetParameters().Length == 0)
					return m;
			if (!hasValue)
				foreach (MethodInfo m in ms)
					if (m.GetParameters().Length == 1)
						return m;
			return null;
		}

		// Calls like the engine does: an exception is logged and the frame goes on.
		internal static object Invoke(object target, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type p = ps[0].ParameterType;
				args = new[] { value ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
			}
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Find(mb.GetType(), name, null, false);
			return m == null || m.GetParameters().Length != 0 ? null : Invoke(mb, m, null);
		}

		// SendMessage: every MonoBehaviour of an active object, synchronously.
		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed)
					{
						MethodInfo m = Find(mb.GetType(), name, value, hasValue);
						if (m != null)
						{
							received = true;
							Invoke(mb, m, value);
						}
					}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
