/*
 * Drives a shop screen; the selected tab and the page shown in each item list are kept in static
 * fields, so they persist across openings. Tabs 0–6 are item lists from ItemStatic.GetList. For
 * these, UpdateUI fills in the name, cost, options and the button state, and loads a showcase
 * prefab. Tabs 7 and above show a two-sub-tab page and, when allowed, the package option tab. Two
 * showcase anchors take turns: UpdateModel slides the current one out and the other one in, then
 * flips currentShowAnchorNum. That is why it has to run before UpdateUI, which loads the new
 * prefab into the anchor that is now current.
 */
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;

public class UIShop : MonoBehaviour
{
    public static UIShop Instance;

    /// <summary>
    /// For each tab index, holds the entries that mainCategoryTab, categoryTab and subTab select,
    /// so tabPair needs an entry for every index _currentTab can take, 0 to 9.
    /// </summary>
    [System.Serializable]
    public struct TabPair
    {
        public int mainCategoryTab;
        public int categoryTab;
        public int subTab;
    }
    public TabPair[] tabPair;

    /// <summary>
    /// Static, so the last tab survives the shop being closed and reopened; it starts at 9 on load.
    /// </summary>
    public static int _currentTab;
    /// <summary>
    /// Holds one page index per item list 0–6, built by InitPageNum. It is indexed by _currentTab
    /// only while that value is below 7.
    /// </summary>
    public static List<int> _currentPageNum;

    public TextMesh itemNameText;
    public DCCostUI costUI;

    public Transform[] showcaseAnchor;
    public GameObject shotgunTipObj;

    public float animTime = 0.2f;
    public float showcaseInterval;
    public DG.Tweening.Ease easeType;

    public ItemOptionUI optionUI;

    public DCTab mainCategoryTab;
    public DCTab btnTab;
    public DCTab categoryTab;
    public DCTab subTab;
    public SpriteRenderer subTab1Sprite;
    public SpriteRenderer subTab2Sprite;

    public GameObject prevBtn;
    public GameObject nextBtn;

    public GameObject bulletCountAnchor;
    public TextMesh bulletCountText;

    public DotNavigator dotNavigator;

    public Transform ptcPos;
    public GameObject ptcPrefab;

    public GameObject packageOptTab;

    private Vector3 showPos;
    /// <summary>
    /// Gives the index (0 or 1) of the showcase anchor that holds the currently displayed item.
    /// </summary>
    private int currentShowAnchorNum = 0;

    [RuntimeInitializeOnLoadMethod]
    static void OnLoad ()
    { _currentTab = 9;}

    /// <summary>
    /// Returns false only when both the package1 and the package2 flags are greater than zero; in
    /// every other case the package tab is shown.
    /// </summary>
    static bool IsPackageTabDisplay()
    {
        UserData uData = DataClass.Instance.userData;
        return uData.GetFlag("package1") <= 0 || !(uData.GetFlag("package2") > 0); 
    }

    void Awake()
    {
        Instance = this;
        if (_currentPageNum == null)
        {
            InitPageNum();
        }
        // The resting position of anchor 0 becomes the centre slot that both anchors slide into.
        this.showPos = this.showcaseAnchor[0].localPosition;
    }

    /// <summary>
    /// Starts each list on its first unpurchased item, or on its last item if all are owned. For
    /// example, with 4 items of which items 0 and 1 are bought, the page is 2; with all 4 bought,
    /// it is 3.
    /// </summary>
    void InitPageNum()
    {
        _currentPageNum = new List<int>();
        UserData uData = DataClass.Instance.userData;

        for (int i = 0; i < 7; i++)
        {
            List<ItemStatic> iList = ItemStatic.GetList(i);
            int j = iList.Count - 1;
            for (int k = 0; k < iList.Count; k++)
            {
                if (!uData.purchasedItemList.Contains(iList[k].itemName))
                {
                    j = k;
                    break;
                }
            }

            _currentPageNum.Add(j);
        }
    }

    void OnEnable()
    {
        // When the package tab is hidden, tab 9 falls back to tab 7, as ButtonAct_Tab does.
        if (_currentTab == 9 && IsPackageTabDisplay() == false)
        {
            _currentTab = 7;
        }

        // Stopping any running slide before the anchors are reset keeps a leftover tween from
        // moving them off their slots.
        DG.Tweening.DOTween.Kill(this.showcaseAnchor[0]);
        DG.Tweening.DOTween.Kill(this.showcaseAnchor[1]);

        this.currentShowAnchorNum = 0;

        this.showcaseAnchor[0].localPosition = showPos;
        // Anchor 1 waits one interval to the right of the centre, and anchor 0 becomes current
        // again.
        this.showcaseAnchor[1].localPosition = showPos + new Vector3(showcaseInterval, 0, 0);

        UpdateUI();
    }

    public void Refresh()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        this.mainCategoryTab.TabSelect(tabPair[_currentTab].mainCategoryTab);
        this.categoryTab.TabSelect(tabPair[_currentTab].categoryTab);
        this.subTab.TabSelect(tabPair[_currentTab].subTab);

        // Indices 0–6 are item lists; tab 2 also shows the shotgun tip, and tabs 0/5 and 1/6 share
        // a sub-tab pair.
        if (_currentTab < 7)
        {
            this.packageOptTab.SetActive(false);
            shotgunTipObj.SetActive(_currentTab == 2);
            if (_currentTab == 0 || _currentTab == 5)
            {
                this.subTab.gameObject.SetActive(true);
                this.subTab1Sprite.sprite = SpriteProvider.GetSprite("iconRifle");
                this.subTab2Sprite.sprite = SpriteProvider.GetSprite("iconScope");
            }
            else if (_currentTab == 1 || _currentTab == 6)
            {
                this.subTab.gameObject.SetActive(true);
                this.subTab1Sprite.sprite = SpriteProvider.GetSprite("iconPistol");
                this.subTab2Sprite.sprite = SpriteProvider.GetSprite("iconGoggle");
            }
            else
            {
                this.subTab.gameObject.SetActive(false);
            }

            List<ItemStatic> iList = ItemStatic.GetList(_currentTab);

            if (_currentPageNum == null)
            {
                InitPageNum();
            }

            // Clamping keeps the stored page inside the list range, for example after the list
            // length changes.
            _currentPageNum[_currentTab] = Mathf.Clamp(_currentPageNum[_currentTab], 0, iList.Count - 1);

            ItemStatic itemStatic = iList[_currentPageNum[_currentTab]];

            this.itemNameText.text = Localization.Get(itemStatic.itemName);

            UserData uData = DataClass.Instance.userData;
            // Tab 4 shows a purchase count per page and always selects button state 0, so the item
            // can be bought again.
            if (_currentTab == 4)
            {
                this.bulletCountAnchor.SetActive(true);
                this.btnTab.TabSelect(0);
                this.bulletCountText.text = uData.bulletPurchaseCount[_currentPageNum[_currentTab]].ToString();
            }
            else
            {
                this.bulletCountAnchor.SetActive(false);
                // Button states: 2 means owned and equipped, 1 means owned but not equipped, 3
                // means locked and not owned, 0 means purchasable.
                if (uData.purchasedItemList.Contains(itemStatic.itemName) == true)
                {
                    if (uData.equippedItemList.Contains(itemStatic.itemName) == true)
                    {
                        this.btnTab.TabSelect(2);
                    }
                    else
                    {
                        this.btnTab.TabSelect(1);
                    }
                }
                else
                {
                    if (uData.IsLockedItem(itemStatic.itemName))
                    {
                        this.btnTab.TabSelect(3);
                    }
                    else
                    {
                        this.btnTab.TabSelect(0);
                    }
                }
            }

            this.costUI.Cost = itemStatic.cost;

            optionUI.Init(itemStatic.itemOption);

            // The prefab goes into whichever anchor is current; after UpdateModel has flipped the
            // index, this is the anchor sliding in.
            if (currentShowAnchorNum == 0)
            {
                itemStatic.showcasePrefabRsc.LoadAsync(LoadObjFirst);
            }
            else
            {
                itemStatic.showcasePrefabRsc.LoadAsync(LoadObjSencond);
            }

            // The arrows are hidden at the ends of the list; with 5 items and page 0, only next is
            // shown.
            this.prevBtn.SetActive(_currentPageNum[_currentTab] > 0);
            this.nextBtn.SetActive(_currentPageNum[_currentTab] < iList.Count - 1);

            this.dotNavigator.UpdateDot(iList.Count, _currentPageNum[_currentTab]);
        }
        else
        {
            // Tabs 7 and above skip all item logic and the showcase, and only set the sub-tab
            // sprites and the package option tab.
            this.subTab.gameObject.SetActive(true);
            this.subTab1Sprite.sprite = SpriteProvider.GetSprite("bucks-big");
            this.subTab2Sprite.sprite = SpriteProvider.GetSprite("coin-big");

            this.packageOptTab.SetActive(IsPackageTabDisplay());
        }
    }

    /// <summary>
    /// Fills the first child of anchor 0 with the loaded object; any exception from the fill is
    /// caught and ignored.
    /// </summary>
    void LoadObjFirst(string path, UnityEngine.Object obj)
    {
        try
        {
            showcaseAnchor[0].GetChild(0).FillObject(obj as GameObject);
        }
        catch
        {
        }
    }
    void LoadObjSencond(string path, UnityEngine.Object obj)
    {
        try
        {
            showcaseAnchor[1].GetChild(0).FillObject(obj as GameObject);
        }
        catch
        {
        }
    }

    void UpdateModel(bool isRightDir = false)
    {
        Transform showcaseAnchorCur = this.showcaseAnchor[currentShowAnchorNum];
        // With only two anchors, 1 - current always picks the other one.
        Transform showcaseAnchorNext = this.showcaseAnchor[1 - currentShowAnchorNum];

        DG.Tweening.DOTween.Kill(showcaseAnchorCur);
        DG.Tweening.DOTween.Kill(showcaseAnchorNext);

        showcaseAnchorCur.localPosition = this.showPos;
        // The incoming anchor starts one interval to the side it enters from. For example, with
        // showPos x=0, an interval of 10 and isRightDir true, it starts at x=10, and after the
        // relative -10 move the current anchor ends at -10 and the incoming one at 0.
        showcaseAnchorNext.localPosition = this.showPos + new Vector3(showcaseInterval * (isRightDir ? 1 : -1), 0, 0);

        // The index is flipped before the tweens and before the caller's UpdateUI, so the next
        // prefab load targets the incoming anchor.
        currentShowAnchorNum = 1 - currentShowAnchorNum;

        showcaseAnchorCur.DOLocalMoveX(showcaseInterval * (isRightDir ? -1 : 1), animTime).SetRelative().SetEase(easeType);
        showcaseAnchorNext.DOLocalMoveX(showcaseInterval * (isRightDir ? -1 : 1), animTime).SetRelative();
    }

    public void ButtonAct_Next()
    {
        List<ItemStatic> iList = ItemStatic.GetList(_currentTab);
        if (_currentPageNum == null)
        {
            InitPageNum();
        }

        // Moves forward only when a later page exists; UpdateModel runs first so the load goes to
        // the incoming anchor.
        if (_currentPageNum[_currentTab] < iList.Count - 1)
        {
            ++_currentPageNum[_currentTab];
            this.UpdateModel(true);
            UpdateUI();
        }
    }

    public void ButtonAct_Prev()
    {
        if (_currentPageNum == null)
        {
            InitPageNum();
        }
        if (_currentPageNum[_currentTab] > 0)
        {
            --_currentPageNum[_currentTab];
            this.UpdateModel(false);
            UpdateUI();
        }
    }

    public void ButtonAct_Tab(int tabNum)
    {
        int before = _currentTab;

        // The hidden package tab redirects to tab 7 before the same-tab check, so a request for 9
        // while already on 7 does nothing.
        if (tabNum == 9 && IsPackageTabDisplay() == false)
        {
            tabNum = 7;
        }
        
        if (_currentTab == tabNum) { return; }
        _currentTab = tabNum;

        // The slide direction comes from the tab index order: a higher index slides in from the
        // right.
        this.UpdateModel(_currentTab > before);
        UpdateUI();
    }

    public void ButtonAct_SubTab(int tabNum)
    {
        // Sub-tab 0 picks the first tab of each pair (5→0, 6→1, 8 or 9→7), sub-tab 1 picks the
        // second (0→5, 1→6, 7 or 9→8), and any other value opens tab 9. Tabs without a pair are
        // left unchanged.
        if (tabNum == 0)
        {
            switch (_currentTab)
            {
                case 5: ButtonAct_Tab(0); break;
                case 6: ButtonAct_Tab(1); break;

                case 8: ButtonAct_Tab(7); break;
                case 9: ButtonAct_Tab(7); break;
                default: break;
            }
        }
        else if (tabNum == 1)
        {
            switch (_currentTab)
            {
                case 0: ButtonAct_Tab(5); break;
                case 1: ButtonAct_Tab(6); break;

                case 7: ButtonAct_Tab(8); break;
                case 9: ButtonAct_Tab(8); break;
                default: break;
            }
        }
        else
        {
            ButtonAct_Tab(9);
        }
    }

    /// <summary>
    /// Re-derives the item from the current tab and page, just as UpdateUI does, and equips it only
    /// when it is owned and not yet equipped. UpdateUI runs either way.
    /// </summary>
    public void ButtonAct_EquipItem()
    {
        List<ItemStatic> iList = ItemStatic.GetList(_currentTab);

        if (_currentPageNum == null)
        {
            InitPageNum();
        }

        _currentPageNum[_currentTab] = Mathf.Clamp(_currentPageNum[_currentTab], 0, iList.Count - 1);
        ItemStatic itemStatic = iList[_currentPageNum[_currentTab]];
        UserData uData = DataClass.Instance.userData;

        // 상점에서 구매한 총기이면서, 착용 중이 아니면
        if (uData.purchasedItemList.Contains(itemStatic.itemName) == true
         && uData.equippedItemList.Contains(itemStatic.itemName) == false)
        {
            DCUtility.soundPopAtOrigin("buy");
            PopPtc();
            uData.EquipItem(itemStatic);
            // Changing a Shotgun or Glove item raises OnShotgunChange before the data is saved.
            if (itemStatic.itemType == DCItemType.Shotgun ||
                itemStatic.itemType == DCItemType.Glove)
            {
                DataClass.Instance.OnShotgunChange.doAction();
            }
            DataClass.Instance.SaveUserData();
        }

        UpdateUI();
    }

    public void ButtonAct_PurchaseItem()
    {
        var uiDialogue = MenuProvider.Instance.InstanceMenu("MenuDialogue", "UIAnchor").GetComponent<UIDialogue>();
        // The dialog calls back Action_PurchaseItem with the index of the chosen button.
        uiDialogue.Init(Localization.Get("purchaseItem"), Localization.Get("purchaseItemDesc"), Localization.Get("yes"), Localization.Get("no"), Action_PurchaseItem);
    }

    void Action_PurchaseItem(int selectNum)
    {
        // Only a selection of 0 (the first button, "yes") proceeds; other values do nothing.
        if (selectNum == 0)
        {
            List<ItemStatic> iList = ItemStatic.GetList(_currentTab);

            if (_currentPageNum == null)
            {
                InitPageNum();
            }

            _currentPageNum[_currentTab] = Mathf.Clamp(_currentPageNum[_currentTab], 0, iList.Count - 1);
            ItemStatic itemStatic = iList[_currentPageNum[_currentTab]];

            UserData uData = DataClass.Instance.userData;
            // ConsumeCost decides whether the purchase happens; on failure the not-enough-credit
            // dialog is shown with the item cost.
            if (uData.ConsumeCost(itemStatic.cost))
            {
                DCUtility.soundPopAtOrigin("buy");
                // On tab 4 a purchase only increments the count for the current page. Other items
                // are added to the owned list, equipped, and announced with MsgBuyItem.
                if (_currentTab == 4)
                {
                    PopPtc();
                    uData.bulletPurchaseCount[_currentPageNum[_currentTab]]++;

                    
                }
                else
                {
                    uData.purchasedItemList.Add(itemStatic.itemName);
                    uData.EquipItem(itemStatic);
                    var buyItem = MenuProvider.Instance.InstanceMenu("MsgBuyItem", "UIAnchor");
                    buyItem.GetComponent<MsgBuyItem>().Init(itemStatic, null);
                    if (itemStatic.itemType == DCItemType.Shotgun ||
                        itemStatic.itemType == DCItemType.Glove)
                    {
                        DataClass.Instance.OnShotgunChange.doAction();
                    }
                }

                // The UI is refreshed before saving, so the button state shows the new ownership.
                UpdateUI();

                DataClass.Instance.SaveUserData();
            }
            else
            {
                NotEnoughCredit.PopNotEnoughDlg(itemStatic.cost);
            }
        }
    }

    /// <summary>
    /// Spawns the purchase effect under the UI anchor at ptcPos, at unit scale.
    /// </summary>
    void PopPtc()
    {
        Transform ptc = Object.Instantiate(ptcPrefab).transform;
        ptc.SetParent(UIAnchor.GetUIAnchor("UIAnchor").transform);
        ptc.localScale = Vector3.one;
        ptc.position = ptcPos.position;
    }
}
