using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, run as the example runs them: AntiChess loaded, taps on squares, frames.
/// </summary>
public class GameTests
{
	private const string START = "rnbqkbnr\npppppppp\n........\n........\n........\n........\nPPPPPPPP\nRNBQKBNR";

	private static Board board
	{
		get { return AntiChess.Instance.gameMgr.board; }
	}

	/// <summary>
	/// Puts the pieces of the given rows (row 7 first, as the example prints them) on the board in
	/// place of the start position. Selecting a piece and cancelling it makes the human's turn scan
	/// the new position.
	/// </summary>
	private static void SetPosition(GameObject scene, params string[] rows)
	{
		foreach(Player player in new[] { board.p1, board.p2 })
		{
			foreach(Piece piece in player.GetPiecesOnBoard().ToArray())
			{
				board.RemovePiece(piece, player);
			}
		}
		Square first = null;
		for(int row = 0; row < 8; row++)
		{
			for(int col = 0; col < 8; col++)
			{
				char letter = rows[7 - row][col];
				if(letter != '.')
				{
					board.CreatePiece((Piece.TYPES)"PRNBQK".IndexOf(char.ToUpper(letter)), row, col, char.IsUpper(letter) ? board.p1 : board.p2, true);
					first = first ?? (char.IsUpper(letter) ? board.GetSquare(row, col) : null);
				}
			}
		}
		Program.Tap(scene, first);
		Program.Tap(scene, first);
	}

	private static void Play(GameObject scene, int fromRow, int fromCol, int toRow, int toCol)
	{
		Program.Tap(scene, board.GetSquare(fromRow, fromCol));
		Program.Tap(scene, board.GetSquare(toRow, toCol));
	}

	[Fact]
	public void StartShowsTheStartPositionWithTheHumanToMove()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE" });
		Assert.Equal(START, Program.BoardText(board));
		Program.Tap(scene, board.GetSquare(6, 4));
		Assert.Null(board.selectedPiece);
		Program.Tap(scene, board.GetSquare(1, 4));
		Assert.Same(board.GetSquare(1, 4).GetPiece(), board.selectedPiece);
		// The human's other pieces are dimmed, the selected one and the computer's are not.
		Assert.Equal(0.5f, Alpha(1, 3));
		Assert.Equal(1f, Alpha(1, 4));
		Assert.Equal(1f, Alpha(6, 4));
	}

	private static float Alpha(int row, int col)
	{
		return board.GetSquare(row, col).GetPiece().GetGameObject().GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void HumanSelectsCancelsSwitchesAndMoves()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE" });
		Piece pawn = board.GetSquare(1, 4).GetPiece();
		// Tapped again, the pawn is no longer selected, so the square after it plays nothing.
		Play(scene, 1, 4, 1, 4);
		Program.Tap(scene, board.GetSquare(3, 4));
		Assert.Equal(START, Program.BoardText(board));
		// Another own piece tapped is selected at once.
		Play(scene, 1, 3, 1, 4);
		Program.Tap(scene, board.GetSquare(3, 4));
		Assert.Same(pawn, board.GetSquare(3, 4).GetPiece());
		Assert.False(board.GetSquare(1, 4).HasPiece());
		Assert.Equal(Piece.TYPES.PAWN, board.GetSquare(1, 3).GetPiece().type);
		// The computer has answered: its two back rows are no longer as they started.
		Assert.NotEqual(START.Substring(0, 17), Program.BoardText(board).Substring(0, 17));
	}

	[Fact]
	public void CaptureDueAnswersWrongTapsAndPlaysTheChosenAttacker()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE" });
		SetPosition(scene, ".......k", "........", "........", "....p...", "...P.P..", "........", "........", "R.......");
		Assert.Equal(Color.yellow, board.GetSquare(3, 3).spriteRenderer.color);
		Program.Tap(scene, board.GetSquare(0, 0));
		Assert.Equal("Must select piece that can attack", UIManager.Instance.lastText);
		Play(scene, 3, 3, 4, 3);
		Assert.Equal("Must kill piece this turn", UIManager.Instance.lastText);
		Play(scene, 3, 3, 4, 4);
		Assert.Equal("Choose a piece to attack with", UIManager.Instance.lastText);
		Piece attacker = board.GetSquare(3, 5).GetPiece();
		Program.Tap(scene, board.GetSquare(3, 5));
		Assert.Same(attacker, board.GetSquare(4, 4).GetPiece());
		Assert.Empty(board.p2.GetPiecesOnBoard().FindAll(p => p.type == Piece.TYPES.PAWN));

		// With one attacker, tapping the target plays the capture.
		scene = Program.Load(new[] { "ROOKIE" });
		SetPosition(scene, ".......k", "........", "........", "....p...", "...P....", "........", "........", "R.......");
		Program.Tap(scene, board.GetSquare(4, 4));
		Assert.Equal(Piece.TYPES.PAWN, board.GetSquare(4, 4).GetPiece().type);
		Assert.Same(board.p1, board.GetSquare(4, 4).GetPiece().player);
	}

	[Fact]
	public void MoveSlidesTakesPromotesAndHandsTheTurnOn()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE" });
		SetPosition(scene, "r......k", ".P......", "........", "........", "........", "........", "........", "........");
		Piece pawn = board.GetSquare(6, 1).GetPiece();
		Piece rook = board.GetSquare(7, 0).GetPiece();
		Program.Tap(scene, board.GetSquare(6, 1));
		board.GetSquare(7, 0).spriteRenderer.gameObject.SendMessage("OnClick");
		Time.deltaTime = 0.375f;
		scene.SendMessage("Update");
		// Half way through the 0.75 s slide the piece is between the squares, and the board is as it was.
		Assert.InRange(pawn.GetTransform().localPosition.x, 0.01f, 0.99f);
		Assert.Same(pawn, board.GetSquare(6, 1).GetPiece());
		scene.SendMessage("Update");
		Assert.Equal(Piece.TYPES.QUEEN, board.GetSquare(7, 0).GetPiece().type);
		Assert.Same(board.p1, board.GetSquare(7, 0).GetPiece().player);
		Assert.Equal(Player.BLUE_PLAYER_DEAD_POS.x, rook.GetTransform().localPosition.x);
		Assert.Equal(Player.BLUE_PLAYER_DEAD_POS.y, rook.GetTransform().localPosition.y);
		// The computer's king moves next.
		scene.SendMessage("Update");
		scene.SendMessage("Update");
		Assert.False(board.GetSquare(7, 7).HasPiece());
	}

	[Theory]
	[InlineData("ROOKIE", 4, 1)]
	[InlineData("TRAINEE", 2, 4)]
	[InlineData("VETERAN", 2, 4)]
	[InlineData("MASTER", 4, 1)]
	public void ComputerAnswersWithTheCaptureDue(string level, int row, int col)
	{
		GameObject scene = Program.Load(new[] { level });
		SetPosition(scene, ".......k", "........", "...p....", "........", "....P...", "........", "..P.....", "........");
		Play(scene, 3, 4, 4, 4);
		Assert.Same(board.p2, board.GetSquare(4, 4).GetPiece().player);
		Assert.False(board.GetSquare(5, 3).HasPiece());

		// Of eight captures the queen takes the best at the level's depth: the pawn, the cheapest;
		// the knight, whose forced recapture leaves the computer no piece; or, three moves ahead,
		// the pawn again, after which the queen is taken.
		scene = Program.Load(new[] { level });
		SetPosition(scene, "........", "..R...R.", "....N...", ".P..q.B.", "........", "..R.N.N.", "........", "K.......");
		Play(scene, 0, 0, 0, 1);
		Assert.Same(board.p2, board.GetSquare(row, col).GetPiece().player);
	}

	[Fact]
	public void MasterAnswersTheOpeningWithinSeconds()
	{
		GameObject scene = Program.Load(new[] { "MASTER" });
		Stopwatch watch = Stopwatch.StartNew();
		Play(scene, 1, 4, 3, 4);
		Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);
		Assert.Equal(15, board.p2.GetPiecesOnBoard().FindAll(p => p.row >= 6).Count);
	}

	[Fact]
	public void SideWithNoMoveEndsTheGame()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE" });
		SetPosition(scene, "........", "........", "........", "........", "p.......", "........", "P.......", "........");
		Play(scene, 1, 0, 2, 0);
		Assert.Equal("Game over: draw", UIManager.Instance.lastText);
	}

	[Fact]
	public void GameEndGoesToFewerPiecesThenToHigherValue()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE" });
		SetPosition(scene, ".......q", "........", "........", "........", "p.......", "P.......", "........", "........");
		Assert.Equal("Game over: you win", UIManager.Instance.lastText);

		scene = Program.Load(new[] { "ROOKIE" });
		SetPosition(scene, "........", "........", "........", "........", "p..q....", "P..P....", "........", "........");
		Assert.Equal("Game over: you lose", UIManager.Instance.lastText);
	}

	[Fact]
	public void PlainChessForcesNoCapture()
	{
		GameObject scene = Program.Load(new[] { "ROOKIE", "chess" });
		SetPosition(scene, ".......k", "........", "........", "....p...", "...P.P..", "........", "........", "R.......");
		Assert.False(board.GetSquare(3, 3).spriteRenderer.enabled);
		Play(scene, 0, 0, 0, 1);
		Assert.Equal(Piece.TYPES.ROOK, board.GetSquare(0, 1).GetPiece().type);
		Assert.Null(UIManager.Instance.lastText);

		// The computer may capture too, and does when its pawn can do nothing else.
		scene = Program.Load(new[] { "ROOKIE", "chess" });
		SetPosition(scene, "........", "........", "...p....", "...PN...", "........", "........", "........", "K.......");
		Play(scene, 0, 0, 0, 1);
		Assert.Same(board.p2, board.GetSquare(4, 4).GetPiece().player);
	}
}
