/// <summary>
/// In-game pause. isPause stays set while the pause dialog is up; GameControl.CallbackSelect
/// clears it for either answer.
/// </summary>
public static class UIInGamePause
{
	public static bool isPause;

	public static void PauseGame()
	{
		// Same guard as GameControl.PopInGamePause, which sets the flag when the dialog opens.
		if (isPause || DataClass.Instance.gameData.isFullScreenAdsDisplayed)
		{
			return;
		}
		GameControl.Instance.PopInGamePause();
	}
}
