/*
 * Animates the selected piece to the selected square, then applies the result (capture, board
 * update, selection reset and pawn promotion) before advancing the machine.
 */
using UnityEngine;

public class DoMoveState: State
{
	private GameStateMachine psm;
	
	public DoMoveState(GameStateMachine sm) : base(sm) 
	{
		psm = sm;
	}
	
	public override void enter()
	{
		AntiChess.Instance.gameMgr.board.DimAllPieces(false, false);
		AntiChess.Instance.gameMgr.board.ClearAllSquares(null);
		Board board = AntiChess.Instance.gameMgr.board;
		Piece piece = board.selectedPiece;
		Square destSquare = board.selectedMoveSquare;
		piece.Face(destSquare);
		piece.Walk();

		// Runs for 0.75 seconds from the piece's local position to the square's display position,
		// calling Move on each update.
		ZTweenVector3 tween = new ZTweenVector3(piece.GetTransform().localPosition, destSquare.GetPos(), 0.75f, EasingEquations.Ease.EaseOutSine, 0f, false);
		tween.OnUpdateFunc = piece.Move;
		tween.OnCompleteFunc = () =>
		{
			piece.ReturnToPrevDirn();
			piece.Idle();
			// Checked before MoveTo, while the square still holds the captured piece.
			if(destSquare.HasPiece())
			{
				destSquare.GetPiece().Die();
				piece.HasKilled();
			}
			piece.MoveTo(destSquare.row, destSquare.col, false);
			board.selectedPiece = null;
			board.selectedMoveSquare = null;

			//promote pawns that reached the last row
			if(piece.type == Piece.TYPES.PAWN)
			{
				// Pawns of p1 promote on row 7 and pawns of p2 on row 0, each replaced by a new
				// queen on the same square.
				if(piece.player == board.p1 && piece.row == 7)
				{
					board.RemovePiece(piece, board.p1);
					board.CreatePiece(Piece.TYPES.QUEEN, piece.row, piece.col, board.p1, true);
				}
				else if(piece.player == board.p2 && piece.row == 0)
				{
					board.RemovePiece(piece, board.p2);
					board.CreatePiece(Piece.TYPES.QUEEN, piece.row, piece.col, board.p2, true);
				}
			}
			psm.GoToNextState();
		};
		tween.Start();
	}
	
	public override void exit()
	{
	}
}
