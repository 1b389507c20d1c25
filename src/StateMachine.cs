using System;
using System.Collections.Generic;

/// <summary>
/// Runs its states in the order they were added. The current state changes before the next one
/// is entered, so a state may move the machine on from inside its own enter(); past the last state
/// the machine calls OnCompleteFunc.
/// </summary>
public class StateMachine
{
	private List<State> states = new List<State>();
	private int currentIndex = -1;

	public Action OnCompleteFunc;

	public void AddState(State state)
	{
		states.Add(state);
	}

	public virtual void Start()
	{
		EnterState(0);
	}

	public void GoToNextState()
	{
		states[currentIndex].exit();
		if(currentIndex + 1 < states.Count)
		{
			EnterState(currentIndex + 1);
		}
		else
		{
			currentIndex = -1;
			OnCompleteFunc?.Invoke();
		}
	}

	public void GoToPreviousState()
	{
		states[currentIndex].exit();
		EnterState(currentIndex - 1);
	}

	public void Restart()
	{
		states[currentIndex].exit();
		EnterState(0);
	}

	private void EnterState(int index)
	{
		currentIndex = index;
		states[index].enter();
	}
}
