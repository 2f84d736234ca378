/*
 * A PlayMaker action that calls a public method, chosen by name, on the DataClass object through
 * reflection, then branches on its bool result. OnEnter sizes the argument buffer and makes one
 * call, then finishes unless everyFrame keeps OnUpdate calling every frame. DoMethodCall looks up
 * the target and method again through DoCache whenever DataClass.Instance differs from the cached
 * object, copies each FsmVar into the buffer, invokes the method and sends trueEvent or
 * falseEvent. ErrorCheck runs the same lookup to validate the method name, parameter types and
 * return type.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory(ActionCategory.ScriptControl)]
    public class PMDataClassBoolTest : FsmStateAction {
        FsmObject behaviour;

        [Tooltip("Name of the method to call on the component")]
        public FsmString methodName;

        [Tooltip("Method paramters. NOTE: these must match the method's signature!")]
        public FsmVar[] parameters;

        public FsmEvent trueEvent;
        public FsmEvent falseEvent;

        [Tooltip("Repeat every frame.")]
        public bool everyFrame;

        /// <summary>
        /// Reflection results from DoCache, reused across calls until DataClass.Instance changes.
        /// </summary>
        Object cachedBehaviour;
        System.Type cachedType;
        System.Reflection.MethodInfo cachedMethodInfo;
        System.Reflection.ParameterInfo[] cachedParameterInfo;

        /// <summary>
        /// Argument buffer, created in OnEnter with parameters.Length slots and refilled on every
        /// call, so its length must equal the method's parameter count.
        /// </summary>
        object[] parametersArray;

        /// <summary>
        /// Collects DoCache messages; callers clear it before each lookup so old errors are not
        /// reported again.
        /// </summary>
        string errorString;

        public override void OnEnter() {
            parametersArray = new object[parameters.Length];
            DoMethodCall();

            if(!everyFrame) {
                Finish();
            }
        }

        public override void OnUpdate() {
            DoMethodCall();
        }

        //Do the method call
        void DoMethodCall() {
            // When DataClass.Instance differs from the cached object, for example after the
            // instance is replaced, the target and method are looked up again before invoking.
            if(cachedBehaviour != DataClass.Instance) {
                errorString = string.Empty;

                if(!DoCache()) {
                    Debug.LogError(errorString);
                    Finish();
                    return;
                }
            }

            object returnValue = null;

            // A parameterless method gets a null argument array, which reflection accepts when
            // there are no parameters.
            if(cachedParameterInfo.Length == 0) {
                returnValue = cachedMethodInfo.Invoke(cachedBehaviour, null);

            } else {

                for(int i = 0; i < parameters.Length; i++) {
                    var fsmVar = parameters[i];

                    // Refresh each FsmVar before reading it, so the argument reflects the
                    // variable's current value on every call.
                    fsmVar.UpdateValue();
                    parametersArray[i] = fsmVar.GetValue();
                }

                returnValue = cachedMethodInfo.Invoke(cachedBehaviour, parametersArray);
            }

            // Unboxing needs the method to return exactly bool, which ErrorCheck verifies; any
            // other return type throws here.
            bool boolReturnValue = (bool)returnValue;

            if(boolReturnValue) {
                Fsm.Event(trueEvent);
            } else {
                Fsm.Event(falseEvent);
            }

        }

        /// <summary>
        /// Prefers DataClass.Instance and falls back to a scene search, then finds the public
        /// method named methodName. It returns false, with a message appended to errorString, when
        /// either is missing. Type.GetMethod by name alone throws AmbiguousMatchException if the
        /// name is overloaded.
        /// </summary>
        bool DoCache() {

            if(DataClass.Instance == null) {
                cachedBehaviour = FindObjectOfType(typeof(DataClass));
            } else {
                cachedBehaviour = DataClass.Instance;
            }

            if(cachedBehaviour == null) {
                errorString += "Behaviour is invalid!\n";

                Finish();
                return false;
            }

            cachedType = cachedBehaviour.GetType();
            cachedMethodInfo = cachedType.GetMethod(methodName.Value);

            if(cachedMethodInfo == null) {
                errorString += "Method Name is invalid: " + methodName.Value + "\n";
                Finish();
                return false;
            }

            // Kept so DoMethodCall can detect a parameterless method and ErrorCheck can compare
            // the signature.
            cachedParameterInfo = cachedMethodInfo.GetParameters();

            return true;
        }

        //Check for errors
        public override string ErrorCheck() {
            errorString = string.Empty;

            // An empty return means no error. Lookup messages are returned first, so the checks
            // below never read a cache that failed to fill.
            DoCache();

            if(!string.IsNullOrEmpty(errorString)) {
                return errorString;
            }

            //Check the # of parameters
            if(parameters.Length != cachedParameterInfo.Length) {
                return string.Concat("Parameter count does not match method.",
                    "\nMethod has ", cachedParameterInfo.Length, " parameters.",
                    "\nYou specified ", parameters.Length, " paramaters.");
            }

            //Check that the parameter arguments match the method's signature
            for(int i = 0; i < parameters.Length; i++) {
                var fsmVar = parameters[i];
                var fsmType = fsmVar.RealType;
                var argType = cachedParameterInfo[i].ParameterType;

                // Types must be the same reference, so no conversion is allowed; for example, an
                // FsmVar holding float fails against an int or double parameter.
                if(!(ReferenceEquals(fsmType, argType))) {
                    return string.Concat("Parameters do not match method signature.",
                        "\nParameter ", (i + 1), " (", fsmType, ") should be of type: ",
                        argType);
                }
            }

            // Must be exactly bool because DoMethodCall unboxes the result to bool.
            if(!(ReferenceEquals(cachedMethodInfo.ReturnType, typeof(bool)))) {
                return string.Concat("Store Result is of the wrong type.",
                    "\nIt should be of type: ", cachedMethodInfo.ReturnType);
            }

            return string.Empty;
        }
    }

}
