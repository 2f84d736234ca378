using UnityEngine;

/// <summary>
/// The host's animation clips for a pop-up's Animator: clipLength seconds (real time) after the
/// "close" state starts, the clip's event AnimEnd is sent to the object, as the clip would.
/// </summary>
public class ClipPlayer : MonoBehaviour
{
	public float clipLength = 0.3f;
	string state;
	float startTime;
	bool fired;

	void Update()
	{
		Animator anim = GetComponent<Animator>();
		if (anim == null)
			return;
		if (anim.currentState != state)
		{
			state = anim.currentState;
			startTime = Time.realtimeSinceStartup;
			fired = false;
		}
		if (!fired && state == "close" && Time.realtimeSinceStartup - startTime >= clipLength)
		{
			fired = true;
			SendMessage("AnimEnd", SendMessageOptions.DontRequireReceiver);
		}
	}
}
