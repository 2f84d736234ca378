// Stand-in for PlayMaker's FsmStateAction: base of the actions a state runs (OnEnter, OnUpdate until Finish).
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class FsmStateAction
	{
		[NonSerialized] Fsm fsm;
		[NonSerialized] internal bool Finished;

		public Fsm Fsm
		{
			get { return fsm; }
			internal set { fsm = value; }
		}

		public GameObject Owner
		{
			get { return fsm != null ? fsm.GameObject : null; }
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public virtual string ErrorCheck()
		{
			return string.Empty;
		}

		public void Finish()
		{
			Finished = true;
		}

		public static UnityEngine.Object FindObjectOfType(Type type)
		{
			return UnityEngine.Object.FindObjectOfType(type);
		}
	}
}
