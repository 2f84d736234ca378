using System;
using UnityEngine;

/// <summary>
/// MenuDialogue with a title. 0 is the "yes" choice.
/// </summary>
public class UIDialogue : MenuDialogue
{
	public TextMesh titleText;

	public void Init(string title, string contents, string yes, string no, Action<int> callback)
	{
		titleText.text = title;
		Init(contents, yes, no, callback);
	}
}
