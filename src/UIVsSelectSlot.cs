/*
 * One versus game slot, keyed by vsGameId into the VsGameConst table, shows its unlock level, fee,
 * reward and background in a playable or locked state. Selecting a locked slot opens a dialogue.
 * Selecting a playable one checks the fee, stores the mode, game type and constants in game data,
 * and sends SELECT.
 */
using DC;
using UnityEngine;

public class UIVsSelectSlot : MonoBehaviour
{
    public string vsGameId;
    public DCTab stateTab;
    public TextMesh[] levelText;
    public DCCostUI gameFeeCost;
    public DCCostUI rewardCost;
    public SpriteRenderer activeBgSpr;
    public SpriteRenderer deactiveBgSpr;
    private bool _isPlayable;

    /// <summary>
    /// Sets whether the slot can be played and redraws it; ButtonAct_Select relies on this flag.
    /// </summary>
    public void Init(bool isPlayable)
    {
        _isPlayable = isPlayable;
        UpdateUI();
    }

    private void UpdateUI()
    {
        var vsConst = ConstData<VsGameConst>.dict[vsGameId];
        for(var i = 0; i < levelText.Length; i++)
        {
            // The lock level is shown one higher than stored, matching the player level display:
            // levelLockNum 4 reads as level 5.
            levelText[i].text = string.Format("<size=30>{0}</size> {1}", Localization.Get("level"), vsConst.levelLockNum + 1);
        }
        if (_isPlayable)
        {
            stateTab.TabSelect(1);
            gameFeeCost.Cost = vsConst.gameFee;
            rewardCost.Cost = vsConst.winnerReward;
            // Playable and locked slots load the same background resource into different
            // renderers.
            vsConst.bgSpriteRsc.LoadAsync(LoadActiveSpr, "img");
        }
        else
        {
            stateTab.TabSelect(0);
            vsConst.bgSpriteRsc.LoadAsync(LoadDeactiveSpr, "img");
        }
    }

    private void LoadActiveSpr(string path, UnityEngine.Object spr)
    {
        // Any exception while assigning the loaded sprite is discarded.
        try
        {
            activeBgSpr.sprite = spr as Sprite;
        }
        catch
        {
        }        
    }

    private void LoadDeactiveSpr(string path, UnityEngine.Object spr)
    {
        try
        {
            deactiveBgSpr.sprite = spr as Sprite;
        }
        catch
        {
        }
    }

    public void ButtonAct_Select()
    {
        if (_isPlayable == false)
        {
            var dlg = MenuProvider.Instance.InstanceMenu("MenuDialogueSimple", "UIAnchor")
                .GetComponent<UIDialogueOneBtn>();
            dlg.Init(Localization.Get("vsPlay"), Localization.Get("unlockVsCond"), Localization.Get("ok"));
        }
        else
        {
            var uData = DataClass.Instance.userData;
            var gData = DataClass.Instance.gameData;
            var vsConst = ConstData<VsGameConst>.dict[vsGameId];
            // If the fee can't be paid, NotEnoughCredit opens instead and game data is left
            // unchanged.
            if (uData.IsExistCost(vsConst.gameFee))
            {
                gData.selectedGameMode = uData.recentGameMode;
                gData.gameType = GameData.GameType.vsGame;
                gData.currentVsGameConst = vsConst;

                GameControl.Instance.currentFsm.SendEvent("SELECT");
            }
            else
            {
                NotEnoughCredit.PopNotEnoughDlg(vsConst.gameFee);
            }            
        }
    }
}
