/*
 * Chooses and stages the computer's move. On entry it first checks whether the player has run out
 * of moves; if so, it shows the game result and stops without advancing. Otherwise it builds one
 * AIMove tree per legal root move, searched to a depth set by the AI type. It picks the tree with
 * the highest best-leaf score and stores its piece and square on the board for DoMoveState.
 */
using System.Collections.Generic;

public class FindAIMoveState : State {

	private GameStateMachine psm;
	/// <summary>
	/// Root candidates of the current search, cleared before and after each search.
	/// </summary>
	private List<AIMove> possibleMoves;
	
	public FindAIMoveState(GameStateMachine sm):
	base(sm)
	{
		psm = sm;
		possibleMoves = new List<AIMove>();
	}
	
	public override void enter()
	{
		if(CheckForEnd())
		{
			return;
		} 
		else
		{
			calculateAIMove(AntiChess.Instance.gameMgr.currentAIType);
			psm.GoToNextState();
		}
	}

	/// <summary>
	/// ROOKIE's depth 0 builds no replies, so moves are judged only by their own capture value.
	/// </summary>
	private int GetDepth(GameManager.AI_TYPE type)
	{
		switch(type)
		{
		case GameManager.AI_TYPE.ROOKIE:
			return 0;
		case GameManager.AI_TYPE.TRAINEE:
			return 1;
		case GameManager.AI_TYPE.VETERAN:
			return 2;
		case GameManager.AI_TYPE.MASTER:
			return 3;
		}
		return 0;
	}

	private void calculateAIMove(GameManager.AI_TYPE type)
	{

		Board board = AntiChess.Instance.gameMgr.board;
		possibleMoves.Clear();
		FindPossibleMoves(GetDepth(type));

		if(possibleMoves.Count > 0)
		{
			AIMove bestMove = findBestMove();
			board.selectedPiece = bestMove.piece;
			board.selectedMoveSquare = bestMove.destSquare;


			possibleMoves.Clear();
		}
		
		
		
	}
	
	private void FindPossibleMoves(int depth)
	{
		Board board = AntiChess.Instance.gameMgr.board;
		// Captures are always candidates; plain moves only when no capture is forced.
		if(psm.player.DoIHaveToAttack())
		{
			List<Piece> piecesThatCanKill = psm.player.GetPiecesThatCanAttack();
			AIMove move = null;
			List<Square> killingSquares = null;
			for(int j = 0; j < piecesThatCanKill.Count; j++)
			{
				killingSquares = piecesThatCanKill[j].GetPossibleAttacks();
				for(int k = 0; k < killingSquares.Count; k++)
				{
					move = new AIMove(board, piecesThatCanKill[j], killingSquares[k], 1, true, depth);
					possibleMoves.Add(move);
				}
			}

		}
		// Uses the machine's check, which is false in chess mode, so in chess mode plain moves are
		// added alongside captures.
		if(!psm.DoIHaveToAttack() && psm.player.DoIHaveAMove())
		{
			List<Piece> piecesThatCanMove = psm.player.GetPiecesThatCanMove();
			AIMove move = null;
			List<Square> movingSquares = null;
			for(int j = 0; j < piecesThatCanMove.Count; j++)
			{
				movingSquares = piecesThatCanMove[j].GetPossibleMoves();
				for(int k = 0; k < movingSquares.Count; k++)
				{
					move = new AIMove(board, piecesThatCanMove[j], movingSquares[k], 1, false, depth);
					possibleMoves.Add(move);
				}
			}
		}

		if(possibleMoves.Count > 1)
		{
			// Shuffling makes ties random, because findBestMove keeps the first of equal scores
			// and replaces only on a strictly greater value.
			ZUtils.RandomizeList<AIMove>(ref possibleMoves);
		}

	}
	
	private AIMove findBestMove()
	{
		AIMove bestMove = possibleMoves[0];
		int bestDesirability = bestMove.GetBestDepthChildDesirability();
		int desirability;
		for(int i = 1, l = possibleMoves.Count; i < l; i++)
		{
			desirability = possibleMoves[i].GetBestDepthChildDesirability();
			if(desirability > bestDesirability)
			{
				bestMove = possibleMoves[i];
				bestDesirability = desirability;
			}
		}
		return bestMove;
	}

	public override void exit()
	{
		
	}
	
	private bool CheckForEnd()
	{
		Player psmPlayer = psm.player;
		// Recalculates the player's moves before they are queried here and in FindPossibleMoves.
		psmPlayer.CalculateAllPossibleMovesAndAttacks();
		if(psmPlayer.DoIHaveAMove() || psmPlayer.DoIHaveToAttack())
		{
			return false;
		}
		Player p1 = AntiChess.Instance.gameMgr.board.p1;
		Player p2 = AntiChess.Instance.gameMgr.board.p2;
		// With no move left, fewer pieces for p1 passes true to ShowGameOver; equal counts fall
		// back to summed piece values.
		int count1 = p1.GetTotalPiecesOnBoard();
		int count2 = p2.GetTotalPiecesOnBoard();
		if(count1 == count2)
		{
			int desirabilityP1 = 0;
			var p1Pieces = p1.GetPiecesOnBoard();
			for(int i = 0; i < p1Pieces.Count; i++)
			{
				// Example: p1 with a rook and a pawn totals 8 and p2 with a queen and a pawn
				// totals 10, so ShowGameOver(false) is called.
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
			return true;
		}
		else
		{
			if(count1 < count2)
			{
				UIManager.Instance.ShowGameOver(true);
			}
			else
			{
				UIManager.Instance.ShowGameOver(false);
			}
			return true;
		}
	}
}
