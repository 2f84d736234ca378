using System;
using UnityEngine;

/// <summary>
/// Dialog with a text field for a coupon code. InputText stands in for the keyboard; the callback
/// gets the choice and the trimmed text.
/// </summary>
public class UIDialogueEnterCoupon : UIDialogue
{
	public TextMesh inputText;

	private string _couponText = string.Empty;

	public void Init(string title, string contents, string yes, string no, Action<int, string> callback)
	{
		InputText(string.Empty);
		Init(title, contents, yes, no, (num) => callback(num, _couponText));
	}

	public void InputText(string text)
	{
		_couponText = text.Trim();
		inputText.text = _couponText;
	}
}
