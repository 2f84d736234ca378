/*
 * Tracks a menu state number and spawns indexed prefabs under the UI anchor at matching marker
 * positions.
 */
using UnityEngine;

public class MenuStageResult : MonoBehaviour, IMenu {
	private int _stateNum;
	
	public GameObject[] prefab;
	public Transform[] pos;
	
	public void Open() {
		// State 2 means open and 1 means closing.
		_stateNum = 2;
		gameObject.SetActive(true);
	}

	public void Close() {
		// Close only acts when the state is 2, so repeated calls replay nothing.
		if (GetMenuState() != 2)
			return;
		
		_stateNum = 1;
		GetComponent<Animator>().Play ("close", 0, 0);
	}

	public void SwitchState(string stateName) {
	}

	public int GetMenuState() {
		return _stateNum;
	}
	
	public void PopPtc (int num) {
		// prefab and pos are paired by index, so both arrays need an entry at num.
		Transform tf = Instantiate(prefab[num]).transform;
		Transform anchor = UIAnchor.GetUIAnchor("UIAnchor").transform;
		tf.SetParent(anchor);
		tf.position = pos[num].position;
		tf.localScale = pos[num].localScale;
		tf.rotation = Quaternion.identity;
	}
	
}
