// Stand-in for PlayMaker's CallMethod and SetProperty actions: on the object at target (a scene component type,
// then fields, e.g. "DataClass.gameData") it sets the field or property member to args[0], or calls the method
// member with args. An argument is a literal converted to the parameter's type, "null", or "@path" for a value
// read the same way.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Serializable]
	public class DataCall : FsmStateAction
	{
		public string target;
		public string member;
		public string[] args = new string[0];

		public DataCall()
		{
		}

		public DataCall(string target, string member, params string[] args)
		{
			this.target = target;
			this.member = member;
			this.args = args;
		}

		public override void OnEnter()
		{
			Run();
			Finish();
		}

		// Sets the field or property, or calls the method and returns its result.
		protected object Run()
		{
			object obj = Resolve(target);
			Type t = obj.GetType();
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			FieldInfo f = t.GetField(member, flags);
			PropertyInfo p = f == null ? t.GetProperty(member, flags) : null;
			if (f != null)
				f.SetValue(obj, Convert(args[0], f.FieldType));
			else if (p != null)
				p.SetValue(obj, Convert(args[0], p.PropertyType));
			else
			{
				MethodInfo m = t.GetMethods(flags).First(x => x.Name == member && x.GetParameters().Length == args.Length);
				ParameterInfo[] ps = m.GetParameters();
				return m.Invoke(obj, ps.Select((x, i) => Convert(args[i], x.ParameterType)).ToArray());
			}
			return null;
		}

		public static object Resolve(string path)
		{
			string[] parts = path.Split('.');
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(parts[0])).First(x => x != null);
			object obj = UnityEngine.Object.FindObjectOfType(type);
			for (int i = 1; i < parts.Length && obj != null; i++)
			{
				Type t = obj.GetType();
				FieldInfo f = t.GetField(parts[i]);
				obj = f != null ? f.GetValue(obj) : t.GetProperty(parts[i]).GetValue(obj);
			}
			return obj;
		}

		static object Convert(string s, Type t)
		{
			if (s == "null")
				return null;
			if (s.StartsWith("@"))
				return Resolve(s.Substring(1));
			if (t.IsEnum)
				return Enum.Parse(t, s);
			return System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
