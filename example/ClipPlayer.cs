using UnityEngine;

/// <summary>
/// The host's animation clips for a pop-up's Animator: the open clip sends its events (openEvents[i],
/// openEventGap * i seconds of real time after the pop-up shows); clipLength seconds (real time) after
/// the "close" state starts, the clip's event AnimEnd is sent, the clip leaves the menu hidden and the
/// Animator returns to its default state.
/// </summary>
public class ClipPlayer : MonoBehaviour
{
	public float clipLength = 0.3f;
	public string[] openEvents = new string[0];
	public float openEventGap = 0.3f;
	float startTime = -1f;
	float openTime;
	int nextEvent;

	void OnEnable()
	{
		openTime = Time.realtimeSinceStartup;
		nextEvent = 0;
	}

	void Update()
	{
		while (nextEvent < openEvents.Length && Time.realtimeSinceStartup - openTime >= openEventGap * nextEvent)
			SendMessage(openEvents[nextEvent++], SendMessageOptions.DontRequireReceiver);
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
