// Stand-in for PlayMaker's PlayMakerFSM component: owns one Fsm graph, starts it at Start and updates it each frame.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	public Fsm fsm = new Fsm();

	public Fsm Fsm
	{
		get { return fsm; }
	}

	public string ActiveStateName
	{
		get { return fsm.ActiveStateName; }
	}

	public void SendEvent(string eventName)
	{
		fsm.Event(eventName);
	}

	void Awake()
	{
		fsm.Owner = this;
	}

	void Start()
	{
		fsm.Start();
	}

	void Update()
	{
		fsm.Update();
	}
}
