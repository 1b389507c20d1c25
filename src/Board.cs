using UnityEngine;

/// <summary>
/// The 8x8 squares and both players. new Board(true) is the game's real board, with a GameObject
/// per square and the pieces in the start position; new Board(false) is an empty logic-only board
/// for the look-ahead.
/// </summary>
public class Board
{
	public const int SIZE = 8;

	private static readonly Piece.TYPES[] BACK_ROW = { Piece.TYPES.ROOK, Piece.TYPES.KNIGHT, Piece.TYPES.BISHOP, Piece.TYPES.QUEEN, Piece.TYPES.KING, Piece.TYPES.BISHOP, Piece.TYPES.KNIGHT, Piece.TYPES.ROOK };

	public Player p1, p2;
	public Piece selectedPiece;
	public Square selectedMoveSquare;

	private Square[,] squares;

	public Board(bool isRealBoard)
	{
		p1 = new Player(this);
		p2 = new Player(this);
		squares = new Square[SIZE, SIZE];
		for(int r = 0; r < SIZE; r++)
		{
			for(int c = 0; c < SIZE; c++)
			{
				GameObject obj = null;
				if(isRealBoard)
				{
					obj = new GameObject("Square " + r + c);
					obj.AddComponent<SpriteCollider>();
					obj.AddComponent<SpriteRenderer>();
					obj.transform.localPosition = new Vector3(c, r, 0f);
				}
				squares[r, c] = new Square(r, c, obj);
			}
		}

		if(isRealBoard)
		{
			// The first player takes rows 0 and 1, the second rows 6 and 7.
			for(int c = 0; c < SIZE; c++)
			{
				CreatePiece(BACK_ROW[c], 0, c, p1, true);
				CreatePiece(Piece.TYPES.PAWN, 1, c, p1, true);
				CreatePiece(Piece.TYPES.PAWN, 6, c, p2, true);
				CreatePiece(BACK_ROW[c], 7, c, p2, true);
			}
		}
	}

	/// <summary>
	/// The square at row and col, or null off the board.
	/// </summary>
	public Square GetSquare(int row, int col)
	{
		if(row < 0 || row >= SIZE || col < 0 || col >= SIZE)
		{
			return null;
		}
		return squares[row, col];
	}

	public void CreatePiece(Piece.TYPES type, int row, int col, Player player, bool hasGameObject)
	{
		Piece piece = new Piece(type, row, col, player, hasGameObject);
		squares[row, col].AddPiece(piece);
		player.AddPiece(piece);
	}

	public void RemovePiece(Piece piece, Player player)
	{
		squares[piece.row, piece.col].RemovePiece();
		player.RemovePiece(piece);
		if(piece.GetGameObject() != null)
		{
			Object.Destroy(piece.GetGameObject());
		}
	}

	/// <summary>
	/// Copies every piece of the other board, same type, square and side, onto this empty board.
	/// </summary>
	public void SetFromBoard(Board other)
	{
		foreach(Piece piece in other.p1.GetPiecesOnBoard())
		{
			CreatePiece(piece.type, piece.row, piece.col, p1, false);
		}
		foreach(Piece piece in other.p2.GetPiecesOnBoard())
		{
			CreatePiece(piece.type, piece.row, piece.col, p2, false);
		}
	}

	/// <summary>
	/// Plays a move on this board: a piece on the square is taken, then the mover stands there.
	/// </summary>
	public void DoMove(Piece piece, Square square)
	{
		if(square.HasPiece())
		{
			RemovePiece(square.GetPiece(), square.GetPiece().player);
		}
		piece.MoveTo(square.row, square.col, false);
	}

	public void DimAllPieces(bool val, bool onlyPlayerPiece = false)
	{
		foreach(Square sq in squares)
		{
			sq.DimPiece(val, onlyPlayerPiece);
		}
	}

	/// <summary>
	/// Clears the highlight of every square but exceptSquare.
	/// </summary>
	public void ClearAllSquares(Square exceptSquare = null)
	{
		foreach(Square sq in squares)
		{
			if(sq != exceptSquare)
			{
				sq.ClearHighlight();
			}
		}
	}
}
