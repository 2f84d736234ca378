// Stand-in for Unity's Transform: a plain parent/child tree; world values are composed from the parent chain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position, rotation and scale are built link by link from the parent chain rather than
	/// from a matrix, and TransformPoint scales by lossyScale before it rotates. Because of this,
	/// the shear that Unity's matrix keeps under a rotated, non-uniformly scaled parent is lost.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		public Vector3 localPosition
		{
			get => m_LocalPosition;
			set => m_LocalPosition = value;
		}

		public Quaternion localRotation
		{
			get => m_LocalRotation;
			set => m_LocalRotation = value;
		}

		public Vector3 localScale
		{
			get => m_LocalScale;
			set => m_LocalScale = value;
		}

		public Vector3 localEulerAngles
		{
			get => m_LocalRotation.eulerAngles;
			set => m_LocalRotation = Quaternion.Euler(value);
		}

		public Vector3 position
		{
			get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
			set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent
		{
			get => m_Parent;
			set => SetParent(value);
		}

		public int childCount => children.Count;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		public Vector3 InverseTransformPoint(Vector3 p) => Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);

		static Vector3 Divide(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

		public Transform GetChild(int index) => children[index];

		// Direct children by name, or a "a/b" path; null when none matches.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_Parent))
				return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			SetParentRaw(p);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				m_LocalScale = p == null ? scale : Divide(scale, p.lossyScale);
			}
			gameObject.Refresh(was);
		}

		internal void SetParentRaw(Transform p)
		{
			if (m_Parent != null)
				m_Parent.children.Remove(this);
			else
				Host.roots.Remove(gameObject);
			m_Parent = p;
			if (p != null)
				p.children.Add(this);
			else if (!gameObject.asset)
				Host.roots.Add(gameObject);
		}

		// This transform replaces the object's previous one (AddComponent<RectTransform>).
		internal void TakeOver(Transform old)
		{
			m_LocalPosition = old.m_LocalPosition;
			m_LocalRotation = old.m_LocalRotation;
			m_LocalScale = old.m_LocalScale;
			m_Parent = old.m_Parent;
			if (m_Parent != null)
				m_Parent.children[m_Parent.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			foreach (Transform c in children)
				c.m_Parent = this;
			old.m_GameObject.components.Remove(old);
			old.destroyed = true;
		}

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation(d);
		}

		public void Rotate(Vector3 eulers) => m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers);

		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		/// <summary>
		/// This enumerates a copy of the child list, so reparenting children inside a foreach still
		/// visits each of them; Unity's enumerator walks the live list by index.
		/// </summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
