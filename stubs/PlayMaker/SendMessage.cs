// Stand-in for PlayMaker's SendMessage action: calls a method by name, with an optional int or string argument, on the FSM's own GameObject.
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.ScriptControl)]
	public class SendMessage : FsmStateAction
	{
		public string methodName;
		public FsmVar argument;

		public SendMessage()
		{
		}

		public SendMessage(string methodName)
		{
			this.methodName = methodName;
		}

		public SendMessage(string methodName, object argument)
		{
			this.methodName = methodName;
			this.argument = new FsmVar { value = argument };
		}

		public override void OnEnter()
		{
			if (argument == null)
				Owner.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
			else
				Owner.SendMessage(methodName, argument.GetValue(), SendMessageOptions.DontRequireReceiver);
			Finish();
		}
	}
}
