/*
 * Human turn: optional capture scan, pick a piece, pick a destination, then the animated move.
 */
using UnityEngine;

public class PlayerStateMachine : GameStateMachine
{
    public PlayerStateMachine(Player p1)
        : base(p1)
    {
        this.AddState(new SelectPieceState(this));
        this.AddState(new SelectMoveState(this));
        this.SetFinalState();
    }

}
