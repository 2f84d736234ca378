/*
 * Shows the versus mode tab and the select slots, each unlocked once the player's level reaches
 * its game's level lock. Switching mode flips the stored recent mode and plays a flip. The anchor
 * turns 90 degrees, the UI refreshes and the spin anchor turns 180, then the anchor turns another
 * 90.
 */
using DC;
using DG.Tweening;
using UnityEngine;

public class UIVsSelect : MonoBehaviour
{
    public DCTab modeTab;
    public UIVsSelectSlot[] selectSlot;
    public Transform anchor;
	public Transform spinAnchor;
	private Sequence seq;

    private void OnEnable()
    {
		// A flip still in progress is killed and both rotations are reset, so enabling mid-turn
		// leaves no half-turned anchor.
		if(seq != null)
		{
			seq.Kill(false);
		}

		anchor.localEulerAngles = Vector3.zero;
		spinAnchor.localEulerAngles = Vector3.zero;
		
		if(!StartFlag.isStart) return;
        UpdateUI();
    }

    private void UpdateUI()
    {
        var uData = DataClass.Instance.userData;
        // Rifle selects tab 0, and any other mode selects tab 1.
        modeTab.TabSelect((uData.recentGameMode == DCGameMode.Rifle) ? 0 : 1);

        var level = uData.level.Level;
        for (var i = 0; i < selectSlot.Length; i++)
        {
            var vsConst = ConstData<VsGameConst>.dict[selectSlot[i].vsGameId];
            selectSlot[i].Init(level >= vsConst.levelLockNum);
        }
    }

    public void ButtonAct_SwitchMode()
    {
        var uData = DataClass.Instance.userData;
        if (uData.recentGameMode == DCGameMode.Rifle)
        {
            uData.recentGameMode = DCGameMode.Pistol;
        }
        else
        {
            uData.recentGameMode = DCGameMode.Rifle;
        }
		
		SwitchModeAnim();
    }
	
	void SwitchModeAnim()
	{
		if(seq != null)
		{
			seq.Kill(false);
		}
		seq = DOTween.Sequence();
		seq.Append(anchor.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).SetRelative(true).SetEase(Ease.InSine));
		seq.AppendCallback(() => {
			UpdateUI();
			spinAnchor.localEulerAngles = new Vector3(0, spinAnchor.localEulerAngles.y + 180, 0);
		});
		seq.Append(anchor.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).SetRelative(true).SetEase(Ease.OutSine));
		seq.Play();
	}
}
