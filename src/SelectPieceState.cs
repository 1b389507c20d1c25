/*
 * Lets the human pick a piece, either directly or by first touching an enemy piece to capture.
 * Touching an own piece selects it, highlights its moves and targets and advances to
 * SelectMoveState; while a capture is forced, pieces that cannot capture are rejected. Touching a
 * listed target selects the only attacker, or remembers the target until an attacker is chosen.
 */
using System;
using System.Collections.Generic;

public class SelectPieceState: State
{
	private GameStateMachine psm;
	/// <summary>
	/// Enemy piece touched as a target before an attacker was picked; cleared on exit.
	/// </summary>
	private Piece _selectedAttackPiece;
	
	public SelectPieceState(GameStateMachine sm) : base(sm) 
	{
		psm = sm;
	}
	
	public override void enter()
	{	
		AntiChess.Instance.eventMgr.RegisterSquareTouchEvent(OnSquareSelected);
		AntiChess.Instance.gameMgr.board.ClearAllSquares();
		AntiChess.Instance.gameMgr.board.DimAllPieces(psm.DoIHaveToAttack());
		
		psm.HighlightSquaresWithAttacks();
	}
	
	private void OnSquareSelected(Square square)
	{
		if(GameManager.IS_CHESS)
		{
			AntiChess.Instance.gameMgr.board.ClearAllSquares();
		}
		else
		{
			// Clearing removes the previous selection's highlights, and the forced-capture
			// highlights are restored straight after.
			AntiChess.Instance.gameMgr.board.ClearAllSquares();
			psm.HighlightSquaresWithAttacks();
		}




		List<Piece> piecesThatCanAttack = psm.player.GetPiecesThatCanAttack();



		if(square.HasPlayerPiece(psm.player))
		{
			if(psm.DoIHaveToAttack())
			{
				if(!psm.player.CheckForAttackPiece(square.GetPiece()))
				{
					UIManager.Instance.ShowInstruction("Must select piece that can attack");
					return;
				}
			}
			AntiChess.Instance.gameMgr.board.ClearAllSquares();
			square.Highlight();
			Piece selectedPiece = square.GetPiece();
			AntiChess.Instance.gameMgr.board.selectedPiece = selectedPiece;
			//found a attack piece that can win, go ahead and move it
			if(_selectedAttackPiece != null && selectedPiece.canMoveTo(_selectedAttackPiece.GetSquare()))
			{

				AntiChess.Instance.gameMgr.board.selectedMoveSquare = _selectedAttackPiece.GetSquare();
				// Called twice to skip SelectMoveState and go straight to DoMoveState with the
				// remembered target.
				this.mStateMachine.GoToNextState();
				this.mStateMachine.GoToNextState();
			}
			else
			{
				selectedPiece.Highlight(true);

				List<Square> moveSquares = selectedPiece.GetPossibleMoves();
				foreach(Square sq in moveSquares)
				{
					sq.HighlightAsMove();
				}
				List<Square> killingSquares = selectedPiece.GetPossibleAttacks();
				foreach(Square sq in killingSquares)
				{
					sq.HighlightAsMustKill();
				}
				this.mStateMachine.GoToNextState();
			}
		}
		else if(square.HasPiece() && psm.listOfSquaresWithPiecesThatCanBeAttacked.Contains(square))
		{
			if(piecesThatCanAttack.Count == 1)
			{

				AntiChess.Instance.gameMgr.board.selectedPiece = piecesThatCanAttack[0];
				// Advances first, then replays the touch so SelectMoveState takes the target
				// square as the destination.
				this.mStateMachine.GoToNextState();	
				AntiChess.Instance.eventMgr.DispatchSquareTouchEvent(square);
			}
			else
			{
				UIManager.Instance.ShowInstruction("Choose a piece to attack with");
				// Kept so that touching one of the attackers next can complete the capture.
				_selectedAttackPiece = square.GetPiece();
			}
		}
	}

	public override void exit()
	{
		_selectedAttackPiece = null;
		AntiChess.Instance.eventMgr.UnRegisterSquareTouchEvent(OnSquareSelected);
		AntiChess.Instance.gameMgr.board.DimAllPieces(psm.DoIHaveToAttack(), false);
		psm.HighlightSquaresWithAttacks();
	}
}
