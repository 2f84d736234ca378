using System;

/// <summary>
/// Event wrappers: listeners add and remove themselves on OnAction, and doAction raises it.
/// </summary>
public class DCAction
{
	public event Action OnAction;

	public void doAction()
	{
		if (OnAction != null)
			OnAction();
	}
}

public class DCAction<T>
{
	public event Action<T> OnAction;

	public void doAction(T arg)
	{
		if (OnAction != null)
			OnAction(arg);
	}
}

public class DCAction<T1, T2>
{
	public event Action<T1, T2> OnAction;

	public void doAction(T1 arg1, T2 arg2)
	{
		if (OnAction != null)
			OnAction(arg1, arg2);
	}
}
