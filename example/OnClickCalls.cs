using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The onClick and onValueChanged calls a prefab's author sets in the inspector: at Awake, buttons[i]
/// gets a listener sending methods[i] to targets[i], and sliders[i] one sending sliderMethods[i] to this
/// object (run-time listeners are not copied with the prefab).
/// </summary>
public class OnClickCalls : MonoBehaviour
{
	public Button[] buttons = new Button[0];
	public GameObject[] targets = new GameObject[0];
	public string[] methods = new string[0];
	public Slider[] sliders = new Slider[0];
	public string[] sliderMethods = new string[0];

	void Awake()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject target = targets[i];
			string method = methods[i];
			buttons[i].onClick.AddListener(() => target.SendMessage(method));
		}
		for (int i = 0; i < sliders.Length; i++)
		{
			string method = sliderMethods[i];
			sliders[i].onValueChanged.AddListener(v => SendMessage(method));
		}
	}
}
