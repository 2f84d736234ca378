using System;
using HutongGames.PlayMaker;

/// <summary>
/// FSM action for the menus a state shows: "open" (each name), "instance", "close", "overlap", "preload",
/// "destroy" (an opened menu is made anew at its next opening), or "state:&lt;name&gt;" (MenuProvider.StateChange),
/// then finishes.
/// </summary>
[Serializable]
public class MenuAction : FsmStateAction
{
	public string command = "open";
	public string[] menuNames = new string[0];

	public MenuAction()
	{
	}

	public MenuAction(string command, params string[] menuNames)
	{
		this.command = command;
		this.menuNames = menuNames;
	}

	public override void OnEnter()
	{
		foreach (string name in menuNames)
		{
			if (command == "open")
				MenuProvider.Instance.OpenMenu(name);
			else if (command == "instance")
				MenuProvider.Instance.InstanceMenu(name, "UIAnchor");
			else if (command == "close")
				MenuProvider.Instance.CloseMenu(name);
			else if (command == "overlap")
				MenuProvider.Instance.OverlapMenu(name);
			else if (command == "preload")
				MenuProvider.Instance.PreloadMenu(() => { }, name);
			else if (command == "destroy" && MenuProvider.Instance.GetMenu(name) != null)
				MenuProvider.Instance.DestroyMenu(MenuProvider.Instance.GetMenu(name));
			else if (command.StartsWith("state:"))
				MenuProvider.Instance.StateChange(name, command.Substring(6));
		}
		Finish();
	}
}
