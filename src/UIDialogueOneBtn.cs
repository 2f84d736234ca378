using System;

/// <summary>
/// One-button dialog: its button sends 0, the back key 1. The prefab still needs a noText
/// TextMesh (it is left empty).
/// </summary>
public class UIDialogueOneBtn : UIDialogue
{
	public void Init(string title, string contents, string btn, Action<int> callback = null)
	{
		Init(title, contents, btn, string.Empty, callback);
	}
}
