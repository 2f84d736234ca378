/*
 * Pauses the game and raises GameControl's exitMenuIsPop flag while this object is enabled, and
 * undoes both when it is disabled.
 */
using UnityEngine;

public class PauseUI : MonoBehaviour
{
    public bool setExitFlagEveryUpdate;

    void OnEnable()
    {
        if(GameControl.Instance != null)
        {
            GameControl.Instance.exitMenuIsPop = true;
            GameControl.PauseGame();
        }
    }

    private void Update()
    {
        // Raises the flag again every frame, overriding any code that clears it while this object
        // is enabled.
        if (GameControl.Instance != null && setExitFlagEveryUpdate)
        {
            GameControl.Instance.exitMenuIsPop = true;
        }
    }

    void OnDisable()
    {
        if (GameControl.Instance != null)
        {
            GameControl.Instance.exitMenuIsPop = false;
            GameControl.ResumeGame();
        }
    }
}
