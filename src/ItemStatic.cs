/*
 * Shop item definitions on scene objects register by object name in a static dictionary during
 * Awake, then deactivate. MakeList then builds a name-sorted list of all items and one list per
 * item type, which GetList returns by type or by numeric index and GetBulletIndex searches. The
 * lists stay null until MakeList runs with a non-null dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ItemStatic : MonoBehaviour
{
	//=========================================================================
	// variables
	//=========================================================================
	// All item list.
	public static List<ItemStatic> list = null;
	
	// For shop item.
	public static List<ItemStatic> airgunList = null;
	public static List<ItemStatic> shotgunList = null;
	public static List<ItemStatic> scopeList = null;
	public static List<ItemStatic> bulletList = null;
	public static List<ItemStatic> gloveList = null;
	public static List<ItemStatic> licenseList = null;
	public static List<ItemStatic> airPistolList = null;
	public static List<ItemStatic> goggleList = null;
	
	// The item dictionary.
	public static Dictionary<string, ItemStatic> dict = null;
	
	// itemType.
	public DCItemType itemType;
	
	// itemName.
	public string itemName;
	
	// itemOption.
	public ItemOption itemOption;
	
	// The playablePrefab.
	public DCResourceObject playablePrefabRsc;
	
	// The playablePrefab(2nd).
	public DCResourceObject playablePrefab2Rsc;
	
	// The playableMat.
	public DCResourceObject playableMatRsc;
	
	// The showcasePrefab.
	public DCResourceObject showcasePrefabRsc;
	
	// The showcaseSprite.
	public Sprite showcaseSprite;
	
	// The limitLicense.
	public int limitLicense;
	
	// The cost.
	public DCCost cost;
	
	// AD free available.
	public bool isAdFreeAvailable;
	
	//=========================================================================
	// messages
	//=========================================================================
	// Awake Message.
	void Awake()
	{
		// Registration is skipped unless StartFlag.isStart is set; on a duplicate object name the
		// first item stays.
		if (!StartFlag.isStart)
			return;
		
		// Check item.
		if(dict == null)
			dict = new Dictionary<string, ItemStatic>();
		
		// Add item.
		if(!dict.ContainsKey(gameObject.name))
			dict.Add(gameObject.name, this);
	}
	
	private void OnEnable()
	{
		// Awake has already registered the item before this deactivates it.
		gameObject.SetActive (false);
	}
	
	//=========================================================================
	// methods
	//=========================================================================
	public static void MakeList()
	{
		// Without any registered item nothing is built and the lists keep their earlier values,
		// null at first.
		if(dict != null) {
			list = dict.OrderBy(kp => kp.Key).Select(kp => kp.Value).ToList();
			
			// Rifle items go into airgunList; licenseList is reachable through GetList(DCItemType)
			// but not through the numeric overload.
			airgunList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Rifle).Select(pair => pair.Value).ToList();
			shotgunList	= dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Shotgun).Select(pair => pair.Value).ToList();
			scopeList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Scope).Select(pair => pair.Value).ToList();
			bulletList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Bullet).Select(pair => pair.Value).ToList();
			gloveList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Glove).Select(pair => pair.Value).ToList();
			airPistolList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Pistol).Select(pair => pair.Value).ToList();
			goggleList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.Goggle).Select(pair => pair.Value).ToList();
			licenseList = dict.OrderBy(pair => pair.Key).Where(pair => pair.Value.itemType == DCItemType.License).Select(pair => pair.Value).ToList();
		}
	}
	
	// Get item list.
	public static List<ItemStatic> GetList(DCItemType itemType)
	{
		// Returns the shared list itself, not a copy, so a caller that changes it changes it for
		// everyone; types without a list give null.
		switch (itemType)
		{
		case DCItemType.Rifle:
			return airgunList;
		case DCItemType.Shotgun:
			return shotgunList;
		case DCItemType.Scope:
			return scopeList;
		case DCItemType.Bullet:
			return bulletList;
		case DCItemType.Glove:
			return gloveList;
		case DCItemType.License:
			return licenseList;
		case DCItemType.Pistol:
			return airPistolList;
		case DCItemType.Goggle:
			return goggleList;
		default:
			return null;
		}
	}
	
	public static List<ItemStatic> GetList(int itemTypeNum)
	{
		// The numeric order differs from the enum switch: 0 rifle, 1 pistol, 2 shotgun, 3 glove, 4
		// bullet, 5 scope, 6 goggle; licenses have no number and anything else returns null.
		switch (itemTypeNum)
		{
		case 0:
			return airgunList;
		case 1:
			return airPistolList;
		case 2:
			return shotgunList;
		case 3:
			return gloveList;
		case 4:
			return bulletList;
		case 5:
			return scopeList;
		case 6:
			return goggleList;
		default:
			return null;
		}
	}

	/// <summary>
	/// Returns the position of the bullet whose itemName equals id in name-sorted bulletList, so it
	/// compares itemName, not the object name used as key; a null or empty id, or no match, gives
	/// -1.
	/// </summary>
	public static int GetBulletIndex(string id)
	{
		if(string.IsNullOrEmpty(id))
			return -1;
		
		// bulletList must already be built by MakeList; before that it is null.
		for(int i = 0; i < bulletList.Count; i++) {
			if(bulletList[i].itemName == id)
				return i;
		}
		
		return -1;
	}
}
