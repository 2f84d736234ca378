/*
 * Tests pausing. The pause button opens one dialog and stops time. In that dialog, button 1
 * resumes and button 0 leaves to the main FSM. Returning to the app opens a pause dialog only
 * during a stage. In a versus game it only reports the lost connection and doesn't stop time.
 * GameControl's PauseGame and ResumeGame nest, and only the last resume restores the time scale
 * saved by the first pause.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	/// <summary>
	/// Counts active menus by name prefix; the null check skips destroyed transforms still held in
	/// the list.
	/// </summary>
	static int Dialogs(string name) => MenuProvider.menuActiveList.FindAll(t => t != null && t.name.StartsWith(name)).Count;

	void PlayStage()
	{
		StageTests.StartStage();
		Assert.Equal("waitForTouch", State);
	}

	[Fact]
	public void PauseButtonStopsTimeUntilNoAndYesLeavesTheGame()
	{
		PlayStage();
		// While a full-screen ad shows, neither the pause button nor returning to the app opens a
		// dialog.
		Game.isFullScreenAdsDisplayed = true;
		Do("press pauseBtn ButtonAct_Pause", "pause", "resume");
		Assert.Equal(0, Dialogs("MenuDialogue(Clone)"));
		Game.isFullScreenAdsDisplayed = false;
		// A second press while paused doesn't open a second dialog.
		Do("press pauseBtn ButtonAct_Pause", "press pauseBtn ButtonAct_Pause");
		Assert.Equal(1, Dialogs("MenuDialogue(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("MenuDialogue(Clone)/contentsText: ", Screen());
		// A touch under the dialog fires nothing.
		Do("touch 384 680", "touch", "press MenuDialogue ButtonActSelect 1", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("waitForTouch", State);
		// The touch under the dialog didn't count as a shot.
		Assert.Equal(0, Game.currentShotCount);
		Do("press pauseBtn ButtonAct_Pause", "press MenuDialogue ButtonActSelect 0");
		// Button 0 leaves the stage for the main menu, restores the time scale and clears both
		// pause flags.
		Assert.Equal("fsmMain", Top);
		Assert.Equal("main", State);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(UIInGamePause.isPause);
		Assert.False(GameControl.Instance._enableInGamePause);
	}

	[Fact]
	public void ReturningToTheAppPausesAGameOnly()
	{
		Do("pause", "resume");
		// Returning to the app outside a stage opens no dialog.
		Assert.Equal(0, Dialogs("MenuDialogue"));
		PlayStage();
		Do("pause", "resume", "pause", "resume", "press pauseBtn ButtonAct_Pause");
		// Two returns to the app and a press of the pause button still leave a single dialog.
		Assert.Equal(1, Dialogs("MenuDialogue(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		// Back closes the dialog and lets time run again.
		Do("back");
		Assert.Equal(0, Dialogs("MenuDialogue"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("waitForTouch", State);
		Do("press pauseBtn ButtonAct_Pause");
		Assert.Equal(1, Dialogs("MenuDialogue(Clone)"));
	}

	[Fact]
	public void ReturningToAVersusGameOffersOnlyAnExit()
	{
		Do("press fsmMain SendEvent VS", "press selectSlot0 ButtonAct_Select", "press MenuVsStartInfo ButtonAct_Start", "wait 7");
		Assert.Equal("fsmVs", Top);
		Do("pause", "resume");
		// In a versus game, returning to the app reports the lost connection without stopping
		// time.
		Assert.Contains("MenuDialogueSimple(Clone)/contentsText: " + Localization.Get("noConnect"), Screen());
		Assert.Equal(1f, Time.timeScale);
		Do("press MenuDialogueSimple ButtonActSelect 0");
		Assert.Equal("fsmVs", Top);
		// Back from the versus game leads to the open state of the versus select FSM.
		Do("pause", "resume", "back", "wait 1.5");
		Assert.Equal("fsmVsSelect", Top);
		Assert.Equal("open", State);
	}

	[Fact]
	public void PausesNestAndEachResumeUndoesOne()
	{
		Time.timeScale = 0.5f;
		GameControl.PauseGame();
		GameControl.PauseGame();
		GameControl.ResumeGame();
		// Two pauses need two resumes; after one, time is still stopped.
		Assert.Equal(0f, Time.timeScale);
		GameControl.ResumeGame();
		Assert.Equal(0.5f, Time.timeScale);
		// This extra resume has no pause to undo, and the next pause and resume still work as a
		// pair.
		GameControl.ResumeGame();
		GameControl.PauseGame();
		Assert.Equal(0f, Time.timeScale);
		GameControl.ResumeGame();
		Assert.Equal(0.5f, Time.timeScale);
		// A scale of 0 saved at the first pause is not restored; the resume sets 1 instead.
		Time.timeScale = 0f;
		GameControl.PauseGame();
		GameControl.ResumeGame();
		Assert.Equal(1f, Time.timeScale);
	}
}
