// Stand-in for Unity's Coroutine: an IEnumerator stack stepped by Host.Frame according to what it yields.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, atEndOfFrame;
		int readyFrame;
		double readyTime;
		object waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Ready => !done && !atEndOfFrame && Time.frameCount >= readyFrame && Time.m_Time >= readyTime
			&& (waitFor == null || (waitFor as AsyncOperation)?.isDone == true || (waitFor as Coroutine)?.done == true);

		// Runs until the next yield; a nested IEnumerator runs inside this coroutine.
		internal void Step()
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				try
				{
					if (!top.MoveNext())
					{
						stack.Pop();
						continue;
					}
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					break;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				readyFrame = Time.frameCount + 1;
				readyTime = y is WaitForSeconds w ? Time.m_Time + w.seconds : 0;
				atEndOfFrame = y is WaitForEndOfFrame;
				waitFor = y is AsyncOperation || y is Coroutine ? y : null;
				return;
			}
			done = true;
		}
	}
}
