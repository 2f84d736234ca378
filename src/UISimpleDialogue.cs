using System;

/// <summary>
/// Dialog whose texts are fixed in the prefab; Init only takes the callback.
/// </summary>
public class UISimpleDialogue : MenuDialogue
{
	public void Init(Action<int> callback)
	{
		Init(contentsText.text, yesText.text, noText.text, callback);
	}
}
