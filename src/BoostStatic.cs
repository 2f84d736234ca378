/*
 * Boost data objects register under their object name in a static dictionary during Awake, then
 * switch themselves off; MakeList later copies the entries into a list sorted by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BoostStatic : MonoBehaviour
{
	public static Dictionary<string, BoostStatic> dict = null;
	public static List<BoostStatic> list = null;
	
	[System.NonSerialized]
	public string itemId;
	
	public Sprite boostIcon;
	public string boostDescString;
	public bool isPercentage;
	public int[] boostValue;
	public DCCost[] boostCost;
	
	public void Awake()
	{
		if (!StartFlag.isStart)
			return;
		
		itemId = gameObject.name;
		
		if(dict == null) dict = new Dictionary<string, BoostStatic>();
		// A later object with a duplicate name is ignored.
		if(!dict.ContainsKey(gameObject.name)) dict.Add(gameObject.name, this);
	}
	
	private void OnEnable()
	{
		gameObject.SetActive(false);
	}
	
	public static void MakeList()
	{
		if(dict != null) {
			list = dict.OrderBy(kp => kp.Key).Select(kp => kp.Value).ToList();
		}
	}
}
