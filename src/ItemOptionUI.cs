/*
 * Init stores an item option and UpdateUI shows it, switching the state tab and filling sprite,
 * value and localized description from ItemOptionStatic.dict.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemOptionUI : MonoBehaviour
{
	//=========================================================================
	// variables
	//=========================================================================
	// The state tab.
	public DCTab stateTab;
	
	// The option image.
	public SpriteRenderer optionImage;
	public TextMesh optionValueText;
	public TextMesh optionDescText;
	public Text optionDescTextUI;
	
	// The itemOption.
	private ItemOption itemOption;
	
	//=========================================================================
	// Methods.
	//=========================================================================
	public void Init(ItemOption itemOption)
	{
		this.itemOption = itemOption;
		
		// Update UI.
		UpdateUI();
	}
	
	/// <summary>
	/// WindPierce values show as metres with '-' before positive values (3 gives -3m); other types
	/// show as whole percents with '+' before positive values (0.15 gives +15 %); zero gets no
	/// sign.
	/// </summary>
	private void UpdateUI()
	{
		// Null or None selects tab page 0; otherwise page 1 is selected, and the option type must
		// be in ItemOptionStatic.dict or the lookup throws.
		if(this.itemOption == null || this.itemOption.optionType == ItemOption.OptionType.None) {
			// Disable Option UI.
			stateTab.TabSelect(0);
		}
		else {
			// Enable Option UI.
			stateTab.TabSelect(1);
			
			// Option Image.
			optionImage.sprite = ItemOptionStatic.dict[this.itemOption.optionType].showcaseSprite;
			
			// Option Value text.
			if(itemOption.optionType == ItemOption.OptionType.WindPierce)
				optionValueText.text = string.Format("{0}{1}m", itemOption.optionValue > 0f ? "-" : string.Empty, this.itemOption.optionValue);
			else
				optionValueText.text = string.Format("{0}{1:P0}", this.itemOption.optionValue > 0f ? "+" : string.Empty, this.itemOption.optionValue);
			
			// Option Desc text.
			if(optionDescText != null)
				optionDescText.text = Localization.Get(ItemOptionStatic.dict[this.itemOption.optionType].descString);
			
			// Either description target may be left unassigned; each is filled only when set.
			if(optionDescTextUI != null)
				optionDescTextUI.text = Localization.Get(ItemOptionStatic.dict[this.itemOption.optionType].descString);
		}
	}
}
