/*
 * Checks the PlayMaker data-test actions, which call a named game-data method and send an event
 * chosen by its result. The int test sends the event paired with the compareTo value that matches,
 * and the bool test sends its true or false event, once or on every frame. An unknown method name
 * is logged, and the state finishes without either event. Each test builds a new FSM on a new
 * GameObject and lets frames run with "wait".
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class FsmDataTests : GameTest
{
	/// <summary>
	/// Holds the component built by the latest Graph call, so a test can read its active state.
	/// </summary>
	static PlayMakerFSM fsm;

	static Fsm Graph()
	{
		fsm = new GameObject("fsmCheck").AddComponent<PlayMakerFSM>();
		return fsm.Fsm;
	}

	static PMDataClassBoolTest Bool(string method, string yes, string no, bool everyFrame = false)
	{
		// The parameter array is empty because the called methods take no arguments.
		return new PMDataClassBoolTest { methodName = method, parameters = new FsmVar[0], trueEvent = new FsmEvent(yes), falseEvent = new FsmEvent(no), everyFrame = everyFrame };
	}

	[Fact]
	public void DataTestsSendTheEventMatchingTheMethodsResult()
	{
		Fsm f = Graph();
		PMDataClassIntTest reward = new PMDataClassIntTest { methodName = "GetClayHitReward", parameters = new FsmVar[0],
			compareTo = new FsmInt[] { 5, 10 }, sendEvent = new[] { new FsmEvent("FIVE"), new FsmEvent("TEN") } };
		// At boot the reward method returns 10, so TEN leads on to "shots", and "five" is never
		// reached.
		f.AddState("reward", reward).AddTransition("FIVE", "five").AddTransition("TEN", "shots");
		f.AddState("five");
		f.AddState("shots", Bool("IsShotEnd", "END", "MORE")).AddTransition("END", "end").AddTransition("MORE", "more");
		// everyFrame keeps calling IsShotEnd, so a later change in game data still moves the state
		// on.
		f.AddState("more", Bool("IsShotEnd", "END", "MORE", true)).AddTransition("END", "end");
		f.AddState("end");
		Do("wait 0.1");
		// The path so far: reward sends TEN to "shots", where IsShotEnd is false, so MORE goes to
		// "more".
		Assert.Equal("more", fsm.ActiveStateName);
		// Once the shot count is 6, the every-frame check in "more" sends END.
		Game.currentShotCount = 6;
		Do("wait 0.1");
		Assert.Equal("end", fsm.ActiveStateName);
	}

	[Fact]
	public void AnUnknownMethodIsReportedAndTheStateFinishesWithoutAnEvent()
	{
		Fsm f = Graph();
		// The FINISHED transition catches the state ending when the method can't be found.
		f.AddState("check", Bool("NoSuchMethod", "YES", "NO")).AddTransition("YES", "yes").AddTransition("NO", "no").AddTransition("FINISHED", "done");
		f.AddState("yes");
		f.AddState("no");
		f.AddState("done");
		Do("wait 0.1");
		Assert.Equal("done", fsm.ActiveStateName);
		Assert.Contains("Method Name is invalid: NoSuchMethod", Log.ToString());
	}
}
