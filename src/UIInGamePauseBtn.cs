/*
 * Forwards a button press to UIInGamePause.PauseGame.
 */
using UnityEngine;

public class UIInGamePauseBtn : MonoBehaviour
{
	public void ButtonAct_Pause () {
		UIInGamePause.PauseGame();
	}
}
