/*
 * PlayMaker action that pushes the FSM entity named fsmName and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("LANVOMEX")]
    public class PMPushFSM : FsmStateAction
    {
        public string fsmName;
        
        public override void OnEnter()
        {
            GameControl.Instance.PushFsmEntity(fsmName);
            Finish();
        }
    }
}
