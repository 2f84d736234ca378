// Stand-in for PlayMaker's Wait action: finishes after a time (game time, or real time), then sends finishEvent if set.
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Time")]
	public class Wait : FsmStateAction
	{
		public float time;
		public bool realTime;
		public FsmEvent finishEvent;
		float startTime;

		public Wait()
		{
		}

		public Wait(float time)
		{
			this.time = time;
		}

		float Now
		{
			get { return realTime ? Time.realtimeSinceStartup : Time.time; }
		}

		public override void OnEnter()
		{
			startTime = Now;
			if (time <= 0f)
				Done();
		}

		public override void OnUpdate()
		{
			if (Now - startTime >= time)
				Done();
		}

		void Done()
		{
			Finish();
			if (finishEvent != null)
				Fsm.Event(finishEvent);
		}
	}
}
