/*
 * Per-option display data (showcase sprite and description key) lives on scene objects that
 * register in a static dictionary keyed by option type during Awake and then deactivate;
 * ItemOptionUI looks entries up there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemOptionStatic : MonoBehaviour
{
	//=========================================================================
	// variables
	//=========================================================================
	// The itemOption dictionary.
	public static Dictionary<ItemOption.OptionType, ItemOptionStatic> dict = null;
	
	// optionType.
	public ItemOption.OptionType optionType;
	
	// showcaseSprite.
	public Sprite showcaseSprite;
	
	// descString.
	public string descString;
	
	//=========================================================================
	// messages
	//=========================================================================
	// Awake Message.
	private void Awake()
	{
		// Nothing registers unless StartFlag.isStart is set, so the dictionary may stay null.
		if (!StartFlag.isStart)
			return;
		
		// Check itemOption.
		if(dict == null)
			dict = new Dictionary<ItemOption.OptionType, ItemOptionStatic>();
		
		// Add item option.
		if(!dict.ContainsKey(this.optionType))
			dict.Add(this.optionType, this);
	}
	
	private void OnEnable()
	{
		gameObject.SetActive (false);
	}
}
