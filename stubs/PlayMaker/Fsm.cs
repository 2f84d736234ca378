// Stand-in for PlayMaker's Fsm: named states joined by event transitions; runs the active state's actions.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class Fsm
	{
		public string StartState;
		public List<FsmState> States = new List<FsmState>();

		[NonSerialized] public PlayMakerFSM Owner;
		[NonSerialized] FsmState activeState, previousState;
		[NonSerialized] int switches, depth;

		public FsmState ActiveState
		{
			get { return activeState; }
		}

		public string ActiveStateName
		{
			get { return activeState != null ? activeState.Name : string.Empty; }
		}

		public GameObject GameObject
		{
			get { return Owner != null ? Owner.gameObject : null; }
		}

		// Builder: the first state added becomes the start state unless StartState is set.
		public FsmState AddState(string name, params FsmStateAction[] actions)
		{
			FsmState state = new FsmState { Name = name, Actions = new List<FsmStateAction>(actions) };
			States.Add(state);
			if (string.IsNullOrEmpty(StartState))
				StartState = name;
			return state;
		}

		public FsmState GetState(string name)
		{
			return States.Find(s => s.Name == name);
		}

		public void Start()
		{
			FsmState start = GetState(StartState);
			if (start != null && activeState == null)
				SwitchState(start);
		}

		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
				Event(fsmEvent.Name);
		}

		// An event with no transition from the active state is ignored.
		public void Event(string eventName)
		{
			if (activeState == null)
				return;
			FsmTransition transition = activeState.Transitions.Find(t => t.EventName == eventName);
			FsmState to = transition != null ? GetState(transition.ToState) : null;
			if (to != null)
				SwitchState(to);
		}

		public void GotoPreviousState()
		{
			if (previousState != null)
				SwitchState(previousState);
		}

		void SwitchState(FsmState to)
		{
			if (depth > 100)
			{
				Debug.LogError("FSM loop stopped at state " + to.Name);
				return;
			}
			depth++;
			if (activeState != null)
				previousState = activeState;
			activeState = to;
			int id = ++switches;
			foreach (FsmStateAction action in to.Actions)
			{
				action.Fsm = this;
				action.Finished = false;
			}
			foreach (FsmStateAction action in to.Actions)
			{
				action.OnEnter();
				if (id != switches)
					break;
			}
			if (id == switches)
				CheckFinished();
			depth--;
		}

		public void Update()
		{
			if (activeState == null)
				return;
			int id = switches;
			foreach (FsmStateAction action in activeState.Actions.ToArray())
			{
				if (!action.Finished)
					action.OnUpdate();
				if (id != switches)
					return;
			}
			CheckFinished();
		}

		// Once every action of the active state has finished, its FINISHED transition (if any) is taken.
		void CheckFinished()
		{
			if (activeState.Actions.TrueForAll(a => a.Finished))
				Event("FINISHED");
		}
	}
}
