/*
 * A level-up popup whose state moves through neutral, open and closing. Open marks it open. A
 * close request plays the "close" animation only while it is open, and AnimEnd resets the state
 * and destroys the object. Unlike the other popups here, it closes by playing its own animation,
 * not through MenuProvider. The level text can show the current level in black or the next level
 * in white.
 */
using UnityEngine;

public class MenuLevelUpEvent : MonoBehaviour, IMenu
{
	const int LAYER_NEUTRAL = 0;
	const int LAYER_CLOSE = 1;
	const int LAYER_OPEN = 2;

	public TextMesh levelText;

	public GameObject prefab;
	public Transform pos;

	private int _stateNum;

	public void Open()
	{
		_stateNum = LAYER_OPEN;
		gameObject.SetActive(true);
	}


	public void Close()
	{
		// Close and the back event both go through ButtonAct_Close, so the open-state guard
		// applies to every path.
		this.ButtonAct_Close();
	}

	public void SwitchState(string stateName)
	{
	}

	public int GetMenuState()
	{
		return _stateNum;
	}

	public void PopPtc()
	{
		// Spawns the effect under the UI anchor and copies the world position and scale of pos,
		// with no rotation.
		var effect = GameObject.Instantiate<GameObject>(prefab).transform;
		var anchor = UIAnchor.GetUIAnchor("UIAnchor").transform;
		effect.SetParent(anchor);
		effect.position = pos.position;
		effect.localScale = pos.localScale;
		effect.rotation = Quaternion.identity;
	}

	public void SetOldLevel()
	{
		levelText.text = DataClass.Instance.userData.level.Level.ToString();
		levelText.color = Color.black;
	}

	public void SetNewLevel()
	{
		// Shows the level one above the stored value. The stored level itself is not changed here.
		levelText.text = (DataClass.Instance.userData.level.Level + 1).ToString();
		levelText.color = Color.white;
	}
	public void ButtonAct_Close()
	{
		// A second request while closing or after closing does nothing, so the close animation
		// cannot restart.
		if (GetMenuState() != LAYER_OPEN) return;
		_stateNum = LAYER_CLOSE;

		// Plays from normalized time 0 on layer 0, so the animation always starts at its
		// beginning.
		this.GetComponent<Animator>().Play("close", 0, 0);
	}

	public void AnimEnd()
	{
		_stateNum = LAYER_NEUTRAL;
		GameObject.Destroy(this.gameObject);
	}

	void BackEvent()
	{
		ButtonAct_Close();
	}
}
