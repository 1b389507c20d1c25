/*
 * Builds a look-ahead tree of computer moves and scores each node by summing capture values along
 * its path. Each constructor scores its node and adds the parent's total. While depth is above
 * zero, it then plays the move on a cloned board and creates a child for every reply, using
 * captures only when one is forced. FindAIMoveState ranks root moves by
 * GetBestDepthChildDesirability.
 */
using UnityEngine;
using System.Collections.Generic;

class AIMove
{
	public Piece piece;
	public Square destSquare;
	/// <summary>
	/// Running total: this move's capture value plus every ancestor's.
	/// </summary>
	public int desirability;

	/// <summary>
	/// 1 at the root; children alternate between -1 and 1, which flips the sign of capture values.
	/// </summary>
	private int playerTurn;
	private AIMove parent;
	public List<AIMove> children;
	private bool isAttack;
	private Board board;
	public int depth;

	public AIMove(Board b, Piece p, Square sq, int pTurn , bool pAttack, int d, AIMove parentVal = null)
	{

		piece = p;
		destSquare = sq;
		playerTurn = pTurn;
		children = new List<AIMove>();
		isAttack = pAttack;
		board = b;
		depth = d;
		parent = parentVal;


		if(isAttack)
		{
			desirability = CalculateKillDesirability(destSquare.GetPiece(), playerTurn);
		}
		else
		{
			desirability = 0;
		}


		//add parent desirability to current
		SetDesirabilityFromParent();
	
		// Desirability must be final first, because each child reads parent.desirability in its
		// own constructor.
		SetChildren();
	}

	private void SetChildren()
	{
		//reached last child, no children
		if(depth == 0)
		{
			return;
		}

		int playerPieceMultiplier = playerTurn == 1 ? -1: 1;
		//clone the board
		Board currBoard = new Board(false);
		// Working on a copy leaves this node's board, which its siblings share, at the position
		// before the move.
		currBoard.SetFromBoard(board);

		// Piece and square are looked up on the clone by row and column, since the stored
		// references belong to the source board.
		currBoard.DoMove(currBoard.GetSquare(piece.row, piece.col).GetPiece(), currBoard.GetSquare(destSquare.row, destSquare.col));
		Player currPlayer = playerTurn == 1 ? currBoard.p1: currBoard.p2;
		currPlayer.CalculateAllPossibleMovesAndAttacks();
		if(currPlayer.DoIHaveToAttack())
		{
			List<Piece> piecesThatCanKill = currPlayer.GetPiecesThatCanAttack();
			AIMove move = null;
			List<Square> killingSquares = null;
			for(int j = 0, jl = piecesThatCanKill.Count; j < jl; j++)
			{
				killingSquares = piecesThatCanKill[j].GetPossibleAttacks();
				for(int k = 0, kl = killingSquares.Count; k < kl; k++)
				{
					move = new AIMove(currBoard, piecesThatCanKill[j], killingSquares[k], playerPieceMultiplier, true, depth - 1, this);
					children.Add(move);
				}
			}
		}
		else if(currPlayer.DoIHaveAMove())
		{
			List<Piece> piecesThatCanMove = currPlayer.GetPiecesThatCanMove();
			AIMove move = null;
			List<Square> movingSquares = null;
			for(int j = 0, jl = piecesThatCanMove.Count; j < jl; j++)
			{
				movingSquares = piecesThatCanMove[j].GetPossibleMoves();
				for(int k = 0, kl = movingSquares.Count; k < kl; k++)
				{
					move = new AIMove(currBoard, piecesThatCanMove[j], movingSquares[k], playerPieceMultiplier, false, depth - 1, this);
					children.Add(move);
				}
			}
		}
	}

	private void SetDesirabilityFromParent()
	{
		if(parent != null)
		{
			desirability += parent.desirability;
		}
	}
	
	/// <summary>
	/// Example: a root rook capture at turn 1 scores -7, and a reply taking a pawn at turn -1 adds
	/// 1, so that leaf holds -6.
	/// </summary>
	public int GetBestDepthChildDesirability()
	{
		List<AIMove> childLeaves;
		int maxDesirability = int.MinValue;
		for(int i = 0, l = children.Count; i < l; i++)
		{
			childLeaves = GetChildrenLeaves(depth);
			for(int j = 0, ll = childLeaves.Count; j < ll; j++)
			{
				if(maxDesirability < childLeaves[j].desirability)
				{
					maxDesirability = childLeaves[j].desirability;
				}
			}
		}
		// With no leaves (no look-ahead, or no reply) the move is worth its own desirability.
		return maxDesirability == int.MinValue ? desirability : maxDesirability;
	}

	public List<AIMove> GetChildrenLeaves(int depth)
	{
		if(depth == 1)
		{
			return children;
		}
		List<AIMove> leaves = new List<AIMove>();
		for(int i = 0, l = children.Count; i < l; i++)
		{
			// A reply after which the game ends has no children and is a leaf itself.
			if(children[i].children.Count == 0)
			{
				leaves.Add(children[i]);
			}
			else
			{
				leaves.AddRange(children[i].GetChildrenLeaves(depth - 1));
			}
		}
		return leaves;
	}



	/// <summary>
	/// Values are negated when playerTurn is 1, and unlisted types score 0. End-of-game checks pass
	/// 2 to get positive totals.
	/// </summary>
	public static int CalculateKillDesirability(Piece p, int playerTurn)
	{

		if(playerTurn == 1)
		{
			switch(p.type)
			{
			case Piece.TYPES.PAWN:
				return -1;
			case Piece.TYPES.ROOK:
				return -7;
			case Piece.TYPES.KNIGHT:
				return -4;
			case Piece.TYPES.BISHOP:
				return -5;
			case Piece.TYPES.QUEEN:
				return -9;
			case Piece.TYPES.KING:
				return -2;
			}
		}
		else
		{
			switch(p.type)
			{
			case Piece.TYPES.PAWN:
				return 1;
			case Piece.TYPES.ROOK:
				return 7;
			case Piece.TYPES.KNIGHT:
				return 4;
			case Piece.TYPES.BISHOP:
				return 5;
			case Piece.TYPES.QUEEN:
				return 9;
			case Piece.TYPES.KING:
				return 2;
			}
		}
		
		
		return 0;
	}
}
