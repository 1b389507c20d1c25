/// <summary>
/// Base for one step of a state machine: enter runs on arrival, exit on leaving.
/// </summary>
public abstract class State
{    
    protected StateMachine mStateMachine;

    /// <summary>
    /// Gets called when the state is entered. 
    /// </summary>
    public abstract void enter();
    /// <summary>
    /// Gets called when we exit this state.
    /// </summary>
    public abstract void exit();
	
	public State(StateMachine sm)
    {
        mStateMachine = sm;
    }
}
