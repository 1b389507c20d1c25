/*
 * Computer turn: optional capture scan, AI move search, then the animated move.
 */
using UnityEngine;

public class AIStateMachine : GameStateMachine
{
	public AIStateMachine (Player p1):
	base(p1)
    {
        this.AddState(new FindAIMoveState(this));
        this.SetFinalState();
    }

}
