/*
 * Tests the move and attack lists that each side's CalculateAllPossibleMovesAndAttacks fills, the
 * pawn's rules, copying a board for look-ahead and where dead pieces go. Most tests build an empty
 * logic-only board with new Board(false) and place pieces through Put. The last two load the full
 * scene through Program.Load, which replaces AntiChess.Instance, and read its board from there.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The board and the pieces' moves, as the turns and the look-ahead use them.
/// </summary>
public class BoardTests
{
	/// <summary>
	/// Creates a piece without a GameObject and returns it by reading it back from its square.
	/// </summary>
	private static Piece Put(Board board, Piece.TYPES type, int row, int col, Player player)
	{
		board.CreatePiece(type, row, col, player, false);
		return board.GetSquare(row, col).GetPiece();
	}

	[Fact]
	public void StartPositionGivesTheFirstPlayerTwentyMoves()
	{
		Board board = new Board(true);
		board.p1.CalculateAllPossibleMovesAndAttacks();
		int moves = 0;
		foreach(Piece piece in board.p1.GetPiecesOnBoard())
		{
			moves += piece.GetPossibleMoves().Count;
		}
		// 20 is 8 pawns with two steps each, plus 2 knights with two jumps each; those 10 pieces
		// are the only ones that can move, and none can capture.
		Assert.Equal(20, moves);
		Assert.False(board.p1.DoIHaveToAttack());
		Assert.Equal(10, board.p1.GetPiecesThatCanMove().Count);
		Assert.Equal(board.GetSquare(1, 4).GetPos(), board.GetSquare(1, 4).GetPiece().GetTransform().localPosition);
	}

	[Fact]
	public void CaptureIsAnAttackNotAMoveAndAHemmedPieceHasNeither()
	{
		Board board = new Board(false);
		Piece rook = Put(board, Piece.TYPES.ROOK, 3, 3, board.p1);
		Put(board, Piece.TYPES.PAWN, 3, 1, board.p1);
		Put(board, Piece.TYPES.KNIGHT, 3, 6, board.p2);
		Piece bishop = Put(board, Piece.TYPES.BISHOP, 0, 2, board.p1);
		Put(board, Piece.TYPES.PAWN, 1, 1, board.p1);
		Put(board, Piece.TYPES.PAWN, 1, 3, board.p1);
		board.p1.CalculateAllPossibleMovesAndAttacks();

		Assert.Equal(new List<Square> { board.GetSquare(3, 6) }, rook.GetPossibleAttacks());
		Assert.Contains(board.GetSquare(3, 5), rook.GetPossibleMoves());
		Assert.DoesNotContain(board.GetSquare(3, 6), rook.GetPossibleMoves());
		Assert.DoesNotContain(board.GetSquare(3, 1), rook.GetPossibleMoves());
		// From (3,3) the rook reaches up to row 7 (4 squares), down only to (2,3) before its own
		// pawn (1), right to (3,5) before the knight (2) and left to (3,2) before its own pawn
		// (1): 8 in all.
		Assert.Equal(8, rook.GetPossibleMoves().Count);
		Assert.Empty(bishop.GetPossibleMoves());
		Assert.Empty(bishop.GetPossibleAttacks());
		// The bishop at (0,2) is hemmed in by its own pawns, and no pawn has an enemy on its
		// forward diagonals, so only the rook can attack.
		Assert.Equal(new List<Piece> { rook }, board.p1.GetPiecesThatCanAttack());
	}

	[Fact]
	public void PawnStepsTwiceOnlyFromItsStartingRow()
	{
		Board board = new Board(false);
		Piece start = Put(board, Piece.TYPES.PAWN, 1, 2, board.p1);
		Piece moved = Put(board, Piece.TYPES.PAWN, 2, 5, board.p1);
		Piece blocked = Put(board, Piece.TYPES.PAWN, 1, 7, board.p1);
		Put(board, Piece.TYPES.PAWN, 3, 7, board.p2);
		Piece second = Put(board, Piece.TYPES.PAWN, 6, 0, board.p2);
		board.p1.CalculateAllPossibleMovesAndAttacks();
		board.p2.CalculateAllPossibleMovesAndAttacks();

		Assert.Equal(new List<Square> { board.GetSquare(2, 2), board.GetSquare(3, 2) }, start.GetPossibleMoves());
		Assert.Equal(new List<Square> { board.GetSquare(3, 5) }, moved.GetPossibleMoves());
		// (3,7) is taken by the other side's pawn, so the blocked pawn gets only its single step.
		Assert.Equal(new List<Square> { board.GetSquare(2, 7) }, blocked.GetPossibleMoves());
		// The second player's pawn heads toward row 0, and its single step is listed before its
		// double step.
		Assert.Equal(new List<Square> { board.GetSquare(5, 0), board.GetSquare(4, 0) }, second.GetPossibleMoves());
	}

	[Fact]
	public void LookAheadBoardLeavesTheRealBoardAsItWas()
	{
		Program.Load(new[] { "ROOKIE" });
		Board real = AntiChess.Instance.gameMgr.board;
		string before = Program.BoardText(real);
		Board copy = new Board(false);
		copy.SetFromBoard(real);
		Assert.Equal(before, Program.BoardText(copy));

		// On the copy, the pawn from (1,3) captures the pawn on (6,3); the real board must not
		// change.
		copy.DoMove(copy.GetSquare(1, 3).GetPiece(), copy.GetSquare(6, 3));
		Assert.Equal(before, Program.BoardText(real));
		Assert.Same(copy.p1, copy.GetSquare(6, 3).GetPiece().player);
		Assert.Equal(15, copy.p2.GetTotalPiecesOnBoard());
		Assert.Equal(16, real.p2.GetTotalPiecesOnBoard());
	}

	[Fact]
	public void DeadPiecesStandSideBySide()
	{
		Program.Load(new[] { "ROOKIE" });
		Board board = AntiChess.Instance.gameMgr.board;
		Piece first = board.GetSquare(1, 0).GetPiece();
		Piece second = board.GetSquare(1, 1).GetPiece();
		first.Die();
		second.Die();
		Vector3 a = first.GetTransform().localPosition;
		Vector3 b = second.GetTransform().localPosition;
		Assert.Equal(Player.RED_PLAYER_DEAD_POS.x, a.x);
		Assert.Equal(a.y, b.y);
		Assert.Equal(a.x + 0.75f, b.x, 4);
		Assert.Equal(14, board.p1.GetTotalPiecesOnBoard());
	}
}
