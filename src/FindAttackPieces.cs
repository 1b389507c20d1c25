/*
 * Rebuilds the machine's lists of attacking pieces' squares and their target squares, highlights
 * them and advances at once. The base machine adds this state only outside chess mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class FindAttackPieces: State
{
	GameStateMachine psm;

	public FindAttackPieces(GameStateMachine sm):
	base(sm)
	{
		psm = sm;
	}

	public override void enter ()
	{
		// Cleared first so squares from the previous turn are not highlighted again.
		psm.listOfSquaresWithPiecesThatCanAttack.Clear();
		psm.listOfSquaresWithPiecesThatCanBeAttacked.Clear();
		List<Piece> piecesThatCanAttack = psm.player.GetPiecesThatCanAttack();
		if(piecesThatCanAttack.Count > 0)
		{
			List<Square> piecesAttackSquares = null;
			foreach(Piece piece in piecesThatCanAttack)
			{
				psm.listOfSquaresWithPiecesThatCanAttack.Add(piece.GetSquare());
				piecesAttackSquares = piece.GetPossibleAttacks();
				foreach(Square sq in piecesAttackSquares)
				{
					psm.listOfSquaresWithPiecesThatCanBeAttacked.Add(sq);
				}
			}

		}

		psm.HighlightSquaresWithAttacks();
		psm.GoToNextState();
	}

	public override void exit()
	{

	}
}
