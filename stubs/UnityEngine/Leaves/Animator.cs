// Stand-in for Unity's Animator: no clips run; Play and CrossFade only record the state asked for.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Name of the state last started by Play or CrossFade (null before any).
		public string currentState { get; private set; }

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			currentState = stateName;
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration)
		{
			currentState = stateName;
		}
	}
}
