/*
 * Keeps a registry of UI menus keyed by GameObject name and tracks which of them are open, in the
 * order they were first opened. The registry lives in static collections. Awake fills them from
 * the inspector lists, and they grow whenever a prefab is loaded from Resources under menu/ and
 * instantiated. Open and close go through IMenu when a menu has it and fall back to SetActive
 * otherwise. OverlapMenu hides everything else but keeps it listed as active, and PeelMenu closes
 * the overlay and reopens the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MenuProvider : MonoBehaviour
{
    /// <summary>
    /// The first Awake sets this, and any later MenuProvider destroys itself.
    /// </summary>
    public static MenuProvider Instance;

    /// <summary>
    /// Maps a name to a menu. A name keeps its first registered Transform, and later objects with
    /// the same name are not added.
    /// </summary>
    public static Dictionary<string, Transform> menuDict;
    /// <summary>
    /// Holds every registered menu, open or not. Entries are only cleared in Awake.
    /// </summary>
    public static List<Transform> menuList;
    /// <summary>
    /// Serves as the stack of open menus, with the last entry treated as the top. A menu that is
    /// already present keeps its old position when it is opened again.
    /// </summary>
    public static List<Transform> menuActiveList;

    /// <summary>
    /// Awake does not clear this, so cached prefabs survive a new Instance.
    /// </summary>
    public static Dictionary<string, GameObject> menuPrefabDict;

    public static List<string> exclusiveNameList;

    public List<Transform> menuEntity;
    public List<Transform> menuGroupParents;
    public List<GameObject> menuPrefab;
    [HideInInspector]
    public int preloadCount;
    private Action loadCompleteCallback;

    void Awake() {
        if (exclusiveNameList == null) {
            exclusiveNameList = new List<string>();
        }

        if (Instance == null) {
            Instance = this;

            if (menuActiveList == null) {
                menuActiveList = new List<Transform>();
            } else {
                menuActiveList.Clear();
            }

            if (menuDict == null) {
                menuDict = new Dictionary<string, Transform>();
            } else {
                menuDict.Clear();
            }

            if (menuList == null) {
                menuList = new List<Transform>();
            } else {
                menuList.Clear();
            }
            
            if (menuPrefabDict == null) {
                menuPrefabDict = new Dictionary<string, GameObject>();
            }

            PrepareMenuGroups();
        } else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Registers prefabs by name first, then the menuEntity entries, then the children of each
    /// group parent. Duplicate names are skipped, so a menuEntity entry wins over a group child
    /// with the same name, and an earlier group wins over a later one.
    /// </summary>
    private void PrepareMenuGroups() {
        for (int i = 0; i < menuPrefab.Count; i++) {
            if (!menuPrefabDict.ContainsKey(menuPrefab[i].name)) {
                menuPrefabDict.Add(menuPrefab[i].name, menuPrefab[i]);
            }
        }

        for (int i = 0; i < menuEntity.Count; i++) {
            if (!menuDict.ContainsKey(menuEntity[i].name)) {
                menuDict.Add(menuEntity[i].name, menuEntity[i]);
                menuList.Add(menuEntity[i]);
            }
        }

        for (int i = 0; i < menuGroupParents.Count; i++) {
            for (int j = 0; j < menuGroupParents[i].childCount; j++) {
                Transform child = menuGroupParents[i].GetChild(j);
                if (!menuDict.ContainsKey(child.name)) {
                    menuDict.Add(child.name, child);
                    menuList.Add(child);
                }
            }
        }
    }

    public Transform GetMenu(string item) {
        if (!menuDict.ContainsKey(item)) {
            return null;
        }

        return menuDict[item];
    }

    private void InsertMenuToActiveList(Transform menu) {
        if (!menuActiveList.Contains(menu)) {
            menuActiveList.Add(menu);
        }
    }

    private void RemoveMenuFromActiveList(Transform menu) {
        menuActiveList.Remove(menu);
    }

    private void RemoveMenuFromDict(Transform menu) {
        if (menuDict.ContainsKey(menu.name)) {
            menuDict.Remove(menu.name);
        }
    }

    /// <summary>
    /// Returns the most recently inserted active-list menu whether or not its GameObject is active.
    /// Returns null when the list is empty.
    /// </summary>
    public static GameObject GetTopMenu() {
        if (menuActiveList.Count == 0) {
            return null;
        }
        return menuActiveList[menuActiveList.Count - 1].gameObject;
    }

    /// <summary>
    /// Walks from the top down and returns the first menu that is active itself and carries one of
    /// the tags below. Menus with other tags are passed over.
    /// </summary>
    public static GameObject GetTopMenuHasTag() {
        for (int i = menuActiveList.Count - 1; i >= 0; i--) {
            GameObject topMenu = menuActiveList[i].gameObject;

            if (topMenu.activeSelf) {
                switch (topMenu.tag) {
                    case "UIDontBack":
                    case "UIBackable":
                    case "UIOverlap":
                    case "UIInstance":
                    case "UICover":
                    case "UIBase":
                        return topMenu;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Loads each named menu that is not yet registered and calls the callback once every load has
    /// returned. If all names are already registered, the callback runs at once; with a null or
    /// empty list it is stored but not called. Example: for names A and B with A registered, one
    /// load starts and preloadCount goes from 0 to 1. PreloadMenuStore brings it back to 0 and
    /// invokes the callback.
    /// </summary>
    public void PreloadMenu(Action callback, params string[] menuObjs) {
        // A later call replaces this callback, and preloadCount is shared, so the callback fires
        // only when every pending load from all calls has returned.
        loadCompleteCallback = callback;

        if (menuObjs == null || menuObjs.Length == 0) {
            return;
        }

        bool isPreloadActive = false;
        for (int i = 0; i < menuObjs.Length; i++) {
            if (!menuDict.ContainsKey(menuObjs[i])) {
                preloadCount++;
                isPreloadActive = true;

                DCResourceAsync.LoadAsync<GameObject>(string.Format("menu/{0}", menuObjs[i]), PreloadMenuStore, null);
            }
        }

        if (!isPreloadActive) {
            callback();
        }
    }

    /// <summary>
    /// Failed loads still decrement the counter, so completion fires even when some menus could not
    /// be loaded. Loaded menus are instantiated inactive because isStored is set.
    /// </summary>
    private void PreloadMenuStore(string path, UnityEngine.Object menuObj)
    {
        preloadCount--;
        if(menuObj == null)
        {
            DCLog.Log("menu preload failed : " + path);
        }
        else
        {
            InstanceMenuAndAssign(menuObj as GameObject, true);
        }

        if (preloadCount <= 0 && loadCompleteCallback != null)
        {
            loadCompleteCallback();
        }
    }

    /// <summary>
    /// Unregistered names are loaded from Resources synchronously and instantiated, which also
    /// opens them. A registered entry whose object was destroyed compares equal to null under
    /// Unity. It is dropped, and the call recurses once into the load path.
    /// </summary>
    public Transform OpenMenu(string name) {
        if (!menuDict.ContainsKey(name)) {
            Transform target = OpenMenuLoad(string.Format("menu/{0}", name));
            if(target == null)
            {
                DCLog.Log("menu recourceLoad : " + name);
            }    
            return target; 
        }

        Transform menu = menuDict[name];

        if (menu == null) {
            menuDict.Remove(name);
            return OpenMenu(name);
        }

        IMenu iMenu = menu.GetComponent<IMenu>();

        InsertMenuToActiveList(menu);

        if (iMenu == null) {
            menu.gameObject.SetActive(true);
        } else {
            iMenu.Open();
        }

        return menu;
    }

    public Transform OpenMenuLoad(string path)
    {
        GameObject menuObj = Resources.Load<GameObject>(path);
        if (menuObj == null) {
            DCLog.Log("menu recourceLoad failed : " + path);
            return null;
        }
        return InstanceMenuAndAssign(menuObj);
    }

    /// <summary>
    /// Takes the same (path, object) arguments as an async load callback, like PreloadMenuStore,
    /// but opens the menu instead of storing it.
    /// </summary>
    public void OpenMenuLoadAsync(string path, UnityEngine.Object menuObj) {
        if (menuObj == null) {
            DCLog.Log("menu recourceLoad failed : " + path);
            return;
        }

        InstanceMenuAndAssign(menuObj as GameObject);
    }

    /// <summary>
    /// Instantiates a menu under the UIAnchor anchor and registers it. It then either opens it or,
    /// when isStored is set, leaves it inactive. The menu is added to menuActiveList in both cases.
    /// </summary>
    public Transform InstanceMenuAndAssign(GameObject menuObj, bool isStored = false) {
        GameObject newMenu = Instantiate(menuObj);
        // Unity appends (Clone) to instance names. Stripping it makes the name equal the Resources
        // name used as the menuDict key, so Shop(Clone) becomes Shop.
        newMenu.name = newMenu.name.Replace("(Clone)", string.Empty);

        Transform menuTm = newMenu.transform;

        menuTm.SetParentAndReset(UIAnchor.GetUIAnchorTranform("UIAnchor"), true, true, true);

        RectTransform sRectTm = menuObj.GetComponent<RectTransform>();

        if (sRectTm != null) {
            (menuTm as RectTransform).Match(sRectTm);
        }

        // If the name is already registered, the new instance is still listed and returned but
        // cannot be reached by name.
        if (!menuDict.ContainsKey(newMenu.name)) {
             menuDict.Add(newMenu.name, menuTm);
        }

        if (!menuList.Contains(menuTm)) {
            menuList.Add(menuTm);
        }

        IMenu iMenu = menuTm.GetComponent<IMenu>();

        InsertMenuToActiveList(menuTm);

        if (isStored)
        {
            menuTm.gameObject.SetActive(false);
        }
        else if (iMenu == null)
        {
            menuTm.gameObject.SetActive(true);
        }
        else
        {
            iMenu.Open();
        }

        return newMenu.transform;
    }

    public void OpenMenu(Transform trans) {
        InsertMenuToActiveList(trans);

        IMenu iMenu = trans.GetComponent<IMenu>();

        if (iMenu == null)
        {
            trans.gameObject.SetActive(true);
        }
        else {
            iMenu.Open();
        }
    }

    /// <summary>
    /// Shows one registered menu on its own. An open UIOverlap menu is closed outright, and every
    /// other active menu not named in exclusiveClose is closed but left in menuActiveList. The
    /// target opens last. Unknown names are not loaded.
    /// </summary>
    public void OverlapMenu(string name, params string[] exclusiveClose) {
        if (!menuDict.ContainsKey(name)) {
            DCLog.Log("menu overlap failed : " + name);
            return;
        }
        exclusiveNameList.Clear();
        for (int i = 0; i < exclusiveClose.Length; i++)
        {
            exclusiveNameList.Add(exclusiveClose[i]);
        }

        GameObject menu = GetTopMenuHasTag();
        if (menu != null && menu.tag == "UIOverlap") {
            CloseMenu(menu.transform);
        }

        // Close does not touch menuActiveList here, which is what lets PeelMenu reopen these menus
        // later.
        for (int i = 0; i < menuActiveList.Count; i++) {
            if (!exclusiveNameList.Contains(menuActiveList[i].name)) {
                IMenu iMenu = menuActiveList[i].GetComponent<IMenu>();

                if (iMenu == null) {
                    menuActiveList[i].gameObject.SetActive(false);
                } else {
                    iMenu.Close();
                }
            }
        }

        OpenMenu(menuDict[name]);
    }

    /// <summary>
    /// Closes the named menu, which removes it from the active list, and then reopens every menu
    /// still listed. This undoes an earlier OverlapMenu.
    /// </summary>
    public void PeelMenu(string name) {
        if (!menuDict.ContainsKey(name)) {
            DCLog.Log("menu peel failed : " + name);
            return;
        }

        CloseMenu(menuDict[name]);

        for (int i = 0; i < menuActiveList.Count; i++) {
            IMenu iMenu = menuActiveList[i].GetComponent<IMenu>();
            if (iMenu == null) {
                menuActiveList[i].gameObject.SetActive(true);
            } else {
                iMenu.Open();
            }
        }
    }

    public void CloseMenu(string name) {
        if (!menuDict.ContainsKey(name)) {
            DCLog.Log("menu close failed : " + name);
            return;
        }

        Transform trans = menuDict[name];

        if (trans == null) {
            return;
        }

        // Both CloseMenu overloads and CloseAllMenu ignore menus tagged MOExp, so those menus stay
        // in the active list.
        if(trans.tag == "MOExp")
        {
            return;
        }

        RemoveMenuFromActiveList(trans);

        IMenu iMenu = trans.GetComponent<IMenu>();

        if (iMenu == null)
        {
            trans.gameObject.SetActive(false);
        }
        else
        {
            iMenu.Close();
        }
    }

    public void CloseMenu(Transform trans) {
        if (trans.tag == "MOExp")
        {
            return;
        }

        RemoveMenuFromActiveList(trans);

        IMenu iMenu = trans.GetComponent<IMenu>();

        if (iMenu == null) {
            trans.gameObject.SetActive(false);
        } else {
            iMenu.Close();
        }
    }

    /// <summary>
    /// Closes every registered menu, not only the active ones. With isForced the object is only
    /// deactivated and IMenu.Close is skipped, so an instance dialog is hidden rather than
    /// destroyed.
    /// </summary>
    public void CloseAllMenu(bool isForced = false) {
        for (int i = 0; i < menuList.Count; i++) {
            // Destroyed menus stay listed and are skipped.
            if (menuList[i] == null || menuList[i].tag == "MOExp") {
                continue;
            }

            if (menuList[i] != null) {
                RemoveMenuFromActiveList(menuList[i]);
            }

            if (isForced) {
                menuList[i].gameObject.SetActive(false);
            } else {
                IMenu iMenu = menuList[i].GetComponent<IMenu>();
                if (iMenu == null) {
                    menuList[i].gameObject.SetActive(false);
                } else {
                    iMenu.Close();
                }
            }
        }
    }

    /// <summary>
    /// Walks backwards so RemoveAt(i) never shifts an entry that has not been visited yet. Excluded
    /// names and destroyed entries stay in the list. Unlike CloseAllMenu, this also closes MOExp
    /// menus.
    /// </summary>
    public void ClearAllActiveMenu(bool isForced, List<string> exclusiveClose = null) {
        int endIndex = menuActiveList.Count - 1;

        for (int i = endIndex; i >= 0; i--) {
            GameObject menu = menuActiveList[i] == null ? null : menuActiveList[i].gameObject;

            if (menu == null) {
                continue;
            }

            if (exclusiveClose != null && exclusiveClose.Contains(menu.name)) {
                continue;
            }

            menuActiveList.RemoveAt(i);

            if (isForced) {
                menu.SetActive(false);
            } else {
                IMenu iMenu = menu.GetComponent<IMenu>();

                if (iMenu == null) {
                    menu.SetActive(false);
                } else {
                    iMenu.Close();
                }
            }
        }
    }

    /// <summary>
    /// Unregisters by name, so whatever menuDict holds under that name is removed, even if it is
    /// another object. An IMenu is only asked to Close, and for MenuDialogue that destroys the
    /// object only when isInstanceDlg is set. menuList keeps the entry.
    /// </summary>
    public void DestroyMenu(Transform trans) {
        RemoveMenuFromActiveList(trans);
        RemoveMenuFromDict(trans);

        IMenu iMenu = trans.GetComponent<IMenu>();

        if (iMenu == null) {
            Destroy(trans.gameObject);
        } else {
            iMenu.Close();
        }
    }

    /// <summary>
    /// Menus without IMenu receive the state through Unity's SendMessage, which calls a StateChange
    /// method on the same GameObject.
    /// </summary>
    public void StateChange(string name, string stateName) {
        if (!menuDict.ContainsKey(name)) {
            DCLog.Log("menu stateChange failed : " + name + " / " + stateName);
            return;
        }

        Transform trans = menuDict[name];

        IMenu iMenu = trans.GetComponent<IMenu>();

        if (iMenu == null) {
            trans.SendMessage("StateChange", stateName);
        } else {
            iMenu.SwitchState(stateName);
        }
    }

    /// <summary>
    /// Creates a fresh copy on each call, taken from the cached prefab or else loaded from
    /// Resources, in which case the prefab is not cached. The copy joins menuActiveList but not
    /// menuDict or menuList, and it keeps its (Clone) suffix, so callers must hold on to the
    /// returned Transform. Only copies with IMenu are opened; others keep the prefab's active
    /// state.
    /// </summary>
    public Transform InstanceMenu(string name, string anchorName = "UIAnchor") {
        GameObject menuPrefab = null;

        if (!menuPrefabDict.ContainsKey(name)) {
            GameObject prefab = Resources.Load<GameObject>(string.Format("menu/{0}", name));
            if (prefab == null) {
                DCLog.Log("menu prefab failed : " + name);
                return null;
            }
            menuPrefab = prefab;
        } else {
            menuPrefab = menuPrefabDict[name];
        }

        Transform trans = UIAnchor.GetUIAnchorTranform(anchorName);

        Transform menuTm = Instantiate(menuPrefab).transform;
        RectTransform menuRectTm = menuPrefab.GetComponent<RectTransform>();

        InsertMenuToActiveList(menuTm);

        menuTm.SetParentAndReset(trans, true, true, true);

        if (menuRectTm != null) {
            (menuTm as RectTransform).Match(menuRectTm);
        }

        if (menuTm.GetComponent<IMenu>() != null) {
            menuTm.GetComponent<IMenu>().Open();
        }


        return menuTm;
    }

    /// <summary>
    /// Works like InstanceMenu, but the copy is not added to menuActiveList, so GetTopMenu,
    /// OverlapMenu and the close-all methods never see it.
    /// </summary>
    public Transform InstanceAndDontAssignMenu(string name, string anchorName) {
        GameObject menuPrefab = null;

        if (!menuPrefabDict.ContainsKey(name)) {
            GameObject prefab = Resources.Load<GameObject>(string.Format("menu/{0}", name));
            if (prefab == null) {
                DCLog.Log("menu prefab failed : " + name);
                return null;
            }
            menuPrefab = prefab;
        } else {
            menuPrefab = menuPrefabDict[name];
        }

        Transform trans = UIAnchor.GetUIAnchorTranform(anchorName);

        Transform menuTm = Instantiate(menuPrefab).transform;
        RectTransform menuRectTm = menuPrefab.GetComponent<RectTransform>();

        menuTm.SetParentAndReset(trans, true, true, true);

        if (menuRectTm != null) {
            (menuTm as RectTransform).Match(menuRectTm);
        }

        if (menuTm.GetComponent<IMenu>() != null) {
            menuTm.GetComponent<IMenu>().Open();
        }

        return menuTm;
    }
}
