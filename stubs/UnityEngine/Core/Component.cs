// Stand-in for Unity's Component: something attached to a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;

		public Transform transform => m_GameObject.transform;

		public string tag
		{
			get => m_GameObject.tag;
			set => m_GameObject.tag = value;
		}

		public override string name
		{
			get => m_GameObject.name;
			set => m_GameObject.name = value;
		}

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();

		public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);

		public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);

		/// <summary>
		/// Unity's Component also has SendMessage(string, object, SendMessageOptions), which this
		/// stub lacks.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, options);
	}
}
