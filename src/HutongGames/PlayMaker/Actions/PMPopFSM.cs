/*
 * PlayMaker action that pops the top FSM entity, passing eventName to the one below, and finishes
 * at once.
 */
using UnityEngine;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("LANVOMEX")]
    public class PMPopFSM : FsmStateAction
    {
        public string eventName;
        
        public override void OnEnter()
        {
            GameControl.Instance.PopFsmEntity(eventName);
            Finish();
        }
    }
}
