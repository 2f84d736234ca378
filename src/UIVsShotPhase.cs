/*
 * Shows the ready or shoot-off label and the shot counter whenever the panel is enabled after the
 * game has started and DataClass exists.
 */
using UnityEngine;

public class UIVsShotPhase : MonoBehaviour
{

    public TextMesh shotCountText;
    public TextMesh readyText;
    
    void OnEnable()
    {
        if (!StartFlag.isStart || DataClass.Instance == null)
        { return; }
        this.UpdateUI ();
    }

    void UpdateUI()
    {
        GameData gData = DataClass.Instance.gameData;

        readyText.text = Localization.Get (gData.IsShootOffMode ? "shootOff" : "ready");
        // In shoot-off mode the one-based shot number is shown in enlarged, coloured rich text;
        // otherwise the counter shows a fixed label.
        if (gData.IsShootOffMode)
        {
            this.shotCountText.text = string.Format("SHOT<size=80><color=#FFee55> {0}</color></size>", DataClass.Instance.gameData.currentShotCount + 1);
        }
        else
        {
            this.shotCountText.text = string.Format("BATTLE");
        }
    }
}
