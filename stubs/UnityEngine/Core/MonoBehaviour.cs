// Stand-in for Unity's MonoBehaviour: lifecycle state, coroutines and Invoke, driven by Host.Frame.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started;

		// Awake once, then OnEnable if enabled; called while the object is active in the hierarchy.
		internal void Activate()
		{
			Host.RunInitHooks();
			if (!awoken)
			{
				awoken = true;
				Messages.Call(this, "Awake");
			}
			if (m_Enabled && !onEnabled && !destroyed && m_GameObject.activeInHierarchy)
			{
				onEnabled = true;
				if (!started)
					Host.pendingStart.Add(this);
				Messages.Call(this, "OnEnable");
			}
		}

		internal void Disable()
		{
			if (!onEnabled)
				return;
			onEnabled = false;
			Messages.Call(this, "OnDisable");
		}

		// The object left the active hierarchy: OnDisable, and its coroutines and invokes stop.
		internal void Deactivate()
		{
			Disable();
			StopAllCoroutines();
			CancelInvoke();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines)
				if (ReferenceEquals(c.owner, this))
					c.done = true;
		}

		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Invocation(this, methodName, time, -1f));

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.invokes.Add(new Host.Invocation(this, methodName, time, repeatRate));

		public void CancelInvoke() => Host.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
	}
}
