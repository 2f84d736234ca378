using UnityEngine;

/// <summary>
/// The host's animation clips for a pop-up's Animator: clipLength seconds (real time) after the
/// "close" state starts, the clip's event AnimEnd is sent, the clip leaves the menu hidden and the
/// Animator returns to its default state.
/// </summary>
public class ClipPlayer : MonoBehaviour
{
	public float clipLength = 0.3f;
	float startTime = -1f;

	void Update()
	{
		Animator anim = GetComponent<Animator>();
		if (anim == null || anim.currentState != "close")
			return;
		if (startTime < 0f)
			startTime = Time.realtimeSinceStartup;
		if (Time.realtimeSinceStartup - startTime < clipLength)
			return;
		startTime = -1f;
		anim.Play("default");
		SendMessage("AnimEnd", SendMessageOptions.DontRequireReceiver);
		gameObject.SetActive(false);
	}
}
