/*
 * Shows the current shot number, using a one-based count, whenever the panel is enabled after the
 * game has started.
 */
using UnityEngine;

public class UIShotPhase : MonoBehaviour
{

    public TextMesh shotCountText;

    void OnEnable()
    {
        if (!StartFlag.isStart || DataClass.Instance == null)
        { return; }

        this.UpdateUI ();
    }

    void UpdateUI()
    {
        // currentShotCount starts at zero, so one is added for display.
        this.shotCountText.text = (DataClass.Instance.gameData.currentShotCount + 1).ToString(); 
    }
}
