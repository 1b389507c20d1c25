/*
 * Lets the human choose the destination for the piece picked in SelectPieceState. While active it
 * listens for square touches. Touching the selected piece restarts the turn, and touching another
 * own piece steps back and replays the touch as a new selection. A legal destination is stored on
 * the board before advancing to DoMoveState, and while a capture is forced any other square is
 * rejected. On entry it also checks whether the player has no moves and shows the result.
 */
using System;

public class SelectMoveState : State
{
	private GameStateMachine psm;
	
	public SelectMoveState(GameStateMachine sm) : base(sm) 
	{
		psm = sm;
	}
	
	public override void enter()
	{
		AntiChess.Instance.eventMgr.RegisterSquareTouchEvent(OnSquareSelected);

		AntiChess.Instance.gameMgr.board.DimAllPieces(true, true);
		AntiChess.Instance.gameMgr.board.selectedPiece.GetSquare().Highlight();
		AntiChess.Instance.gameMgr.board.selectedPiece.Dim(false);

		//check for end
		this.CheckForEnd();
	}

	
	private void OnSquareSelected(Square square)
	{
		Board board = AntiChess.Instance.gameMgr.board;
		if(square.HasThisPiece(board.selectedPiece))
		{
			psm.Restart();
			return;
		}
		else if(square.HasPlayerPiece(psm.player))
		{
			psm.GoToPreviousState();
			// Replays the touch so the previous state, now listening, handles it as a piece
			// selection.
			AntiChess.Instance.eventMgr.DispatchSquareTouchEvent(square);
			return;
		}
		else if(psm.DoIHaveToAttack())
		{
			//trying to select square that is not in the list, hit attack but no attack piece is present
			if(!psm.listOfSquaresWithPiecesThatCanBeAttacked.Contains(square))
			{
				UIManager.Instance.ShowInstruction("Must kill piece this turn");
				return;
			}
		}

         // Reached for plain moves, or for captures when no capture is forced or the square is a
         // listed target.
         if (square.CanPieceMoveToMe(board.selectedPiece))
		{
			board.selectedMoveSquare = square;
			psm.GoToNextState();
		}
	}
	
	public override void exit()
	{
		AntiChess.Instance.gameMgr.board.selectedPiece.Highlight(false);
		// Unregistering keeps this handler from reacting after the state is left.
		AntiChess.Instance.eventMgr.UnRegisterSquareTouchEvent(OnSquareSelected);
	}

	//there is no piece that can move, game ended
	private void CheckForEnd()
	{
		Player psmPlayer = psm.player;
		psmPlayer.CalculateAllPossibleMovesAndAttacks();
		if(psmPlayer.DoIHaveAMove() || psmPlayer.DoIHaveToAttack())
		{
			return;
		}
		Player p1 = AntiChess.Instance.gameMgr.board.p1;
		Player p2 = AntiChess.Instance.gameMgr.board.p2;
		int count1 = p1.GetTotalPiecesOnBoard();
		int count2 = p2.GetTotalPiecesOnBoard();
		// Same scoring as GameStateMachine.Start; the state stays active after showing the result.
		if(count1 == count2)
		{
			int desirabilityP1 = 0;
			var p1Pieces = p1.GetPiecesOnBoard();
			for(int i = 0; i < p1Pieces.Count; i++)
			{
				desirabilityP1 += AIMove.CalculateKillDesirability(p1Pieces[i], 2);
			}

			int desirabilityP2 = 0;
			var p2Pieces = p2.GetPiecesOnBoard();
			for(int i = 0; i < p2Pieces.Count; i++)
			{
				desirabilityP2 += AIMove.CalculateKillDesirability(p2Pieces[i], 2);
			}

			if(desirabilityP1 > desirabilityP2)
			{
				UIManager.Instance.ShowGameOver(true);
			}
			else if(desirabilityP1 == desirabilityP2)
			{
				UIManager.Instance.ShowDraw();
			}
			else
			{
				UIManager.Instance.ShowGameOver(false);
			}
			return;
		}
		if(count1 < count2)
		{
			UIManager.Instance.ShowGameOver(true);
		}
		else
		{
			UIManager.Instance.ShowGameOver(false);
		}
	}
}
