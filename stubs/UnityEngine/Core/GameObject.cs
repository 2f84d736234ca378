// Stand-in for Unity's GameObject: components, activation and the lifecycle callbacks it triggers; no engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_Active = true;
		internal bool dontDestroy, asset, building;

		public GameObject(string name) : this(name, new Transform(), false)
		{
		}

		internal GameObject(string name, Transform t, bool building)
		{
			this.name = name;
			this.building = building;
			Host.allObjects.Add(this);
			Host.roots.Add(this);
			Attach(t);
		}

		/// <summary>
		/// Any string is taken as a tag here, while Unity throws for a tag its tag manager does not
		/// define.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		/// <summary>
		/// Any int is kept here, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public GameObject gameObject => this;

		public Transform transform => m_Transform;

		public bool activeSelf => m_Active;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; ; t = t.m_Parent)
				{
					GameObject go = t.gameObject;
					if (!go.m_Active || go.destroyed)
						return false;
					if (t.m_Parent == null)
						return !go.asset && !go.building;
				}
			}
		}

		public void SetActive(bool value)
		{
			if (m_Active == value)
				return;
			bool was = activeInHierarchy;
			m_Active = value;
			Refresh(was);
		}

		// Runs the callbacks when activeInHierarchy changed from `was`.
		internal void Refresh(bool was)
		{
			bool now = activeInHierarchy;
			if (!was && now)
				Activate();
			else if (was && !now)
				Deactivate();
		}

		// The lifecycle for this object and its active children: Awake once, then OnEnable.
		internal void Activate()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && activeInHierarchy)
					mb.Activate();
			foreach (Transform t in m_Transform.children.ToArray())
				if (t.gameObject.activeInHierarchy)
					t.gameObject.Activate();
		}

		internal void Deactivate()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb)
					mb.Deactivate();
			foreach (Transform t in m_Transform.children.ToArray())
				t.gameObject.Deactivate();
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.m_GameObject = this;
			if (c is Transform t)
			{
				if (m_Transform != null)
					t.TakeOver(m_Transform);
				m_Transform = t;
				components.Insert(0, t);
			}
			else
				components.Add(c);
			if (c is Collider col)
				Host.colliders.Add(col);
			if (c is MonoBehaviour mb)
				Host.behaviours.Add(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform) || (type == typeof(RectTransform) && m_Transform is RectTransform))
				return m_Transform;
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (c is MonoBehaviour mb && activeInHierarchy)
				mb.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.m_Active)
				return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform t in go.m_Transform.children)
				Collect(t.gameObject, includeInactive, list);
		}

		public void SendMessage(string methodName) => Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value) => Messages.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, SendMessageOptions options) => Messages.Send(this, methodName, null, false, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options) => Messages.Send(this, methodName, value, true, options);

		/// <summary>
		/// A tag that is not defined gives null here, while Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}
}
