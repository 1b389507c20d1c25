/*
 * Base turn machine shared by the human and computer turns. It holds the acting player and two
 * square lists that FindAttackPieces fills and that highlighting and move checks read. States run
 * in the order added: FindAttackPieces outside chess mode, then the subclass's states, then
 * DoMoveState through SetFinalState. Start runs the states only when the player can move;
 * otherwise it shows the game result.
 */
using UnityEngine;
using System.Collections.Generic;



public class GameStateMachine : StateMachine
{
    public Player player;
    public List<Square> listOfSquaresWithPiecesThatCanAttack;
    public List<Square> listOfSquaresWithPiecesThatCanBeAttacked;

    public GameStateMachine(Player p1)
    {
        player = p1;
		
		// Added first so forced captures are found before any selection state runs.
		if(!GameManager.IS_CHESS)
		{
			this.AddState(new FindAttackPieces(this));
		}
		listOfSquaresWithPiecesThatCanAttack = new List<Square>();
		listOfSquaresWithPiecesThatCanBeAttacked = new List<Square>();
    }

    protected void SetFinalState()
    {
		// Subclasses call this last so the move animation is the final state.
		this.AddState(new DoMoveState(this));		
    }

    //check conditions to actually start, is there any possible moves?
    public override void Start()
    {
        player.CalculateAllPossibleMovesAndAttacks();

        if (player.DoIHaveAMove() || player.DoIHaveToAttack())
        {
            base.Start();
        }
        else
        {
            Player p1 = AntiChess.Instance.gameMgr.board.p1;
            Player p2 = AntiChess.Instance.gameMgr.board.p2;
            int count1 = p1.GetTotalPiecesOnBoard();
            int count2 = p2.GetTotalPiecesOnBoard();
            // Fewer pieces for p1 passes true to ShowGameOver. On equal counts the summed piece
            // values decide, and a tie shows a draw.
            if (count1 == count2)
            {
                int desirabilityP1 = 0;
                var p1Pieces = p1.GetPiecesOnBoard();
                for (int i = 0; i < p1Pieces.Count; i++)
                {
                    desirabilityP1 += AIMove.CalculateKillDesirability(p1Pieces[i], 2);
                }

                int desirabilityP2 = 0;
                var p2Pieces = p2.GetPiecesOnBoard();
                for (int i = 0; i < p2Pieces.Count; i++)
                {
                    desirabilityP2 += AIMove.CalculateKillDesirability(p2Pieces[i], 2);
                }

                if (desirabilityP1 > desirabilityP2)
                {
                    UIManager.Instance.ShowGameOver(true);
                }
                else if (desirabilityP1 == desirabilityP2)
                {
                    UIManager.Instance.ShowDraw();
                }
                else
                {
                    UIManager.Instance.ShowGameOver(false);
                }
            }
            else
            {
                if (count1 < count2)
                {
                    UIManager.Instance.ShowGameOver(true);
                }
                else
                {
                    UIManager.Instance.ShowGameOver(false);
                }
            }
        }
    }
		
	public void HighlightSquaresWithAttacks()
	{
		
		foreach(Square sq in listOfSquaresWithPiecesThatCanAttack)
		{
			sq.HighlightAsMustAttack();
			// Pieces on these squares stay undimmed so they stand out.
			sq.DimPiece(false, false);
		}
		
		foreach(Square sq in listOfSquaresWithPiecesThatCanBeAttacked)
		{
			sq.HighlightAsMustKill();
			sq.DimPiece(false, false);
		}
	}

	public bool DoIHaveToAttack()
	{
		// Chess mode never forces captures, so callers treat it as having no forced attack.
		if(GameManager.IS_CHESS)
		{
			return false;
		}
		return player.DoIHaveToAttack();
	}
}
