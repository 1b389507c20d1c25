using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Handles player related stuff
/// </summary>
public class Player 
{
	// List of pieces that belongs to the player
	private List<Piece> listOfPiecesOnBoard;
	private List<Piece> listOfDeadPieces;
	
	// List of pieces that can Move or Attack
	private List<Piece> listOfPiecesThatCanMove;
	private List<Piece> listOfPiecesThatCanAttack;

	private Board _board;
	
	public Player(Board b) 
	{
		_board = b;
		
		listOfPiecesOnBoard = new List<Piece>();
		listOfDeadPieces = new List<Piece>();
		listOfPiecesThatCanMove = new List<Piece>();
		listOfPiecesThatCanAttack = new List<Piece>();
	}
	
	public static Vector2 RED_PLAYER_DEAD_POS = new Vector2(-2.0f,0.0f);
	public static Vector2 BLUE_PLAYER_DEAD_POS = new Vector2(9.0f,7.1f);
	
	public Board GetBoard() { return _board; }

	/// <summary>
	/// Add a new piece to the player
	/// </summary>
	public void AddPiece(Piece piece) { listOfPiecesOnBoard.Add(piece); }
	public void RemovePiece(Piece piece) { listOfPiecesOnBoard.Remove(piece); }
	
	/// <summary>
	/// Add a dead piece to the player
	/// </summary>
	public void AddDeadPiece(Piece piece) 
	{ 
		// The slot depends on the piece's owner as checked against board.p1, not on this player,
		// so red and blue piles grow in opposite directions.
		if(piece.player == AntiChess.Instance.gameMgr.board.p1)
		{
			this.PlaceInDeadArea(piece, RED_PLAYER_DEAD_POS, 1 );
		} else {
			this.PlaceInDeadArea(piece, BLUE_PLAYER_DEAD_POS, -1);
		}
		
		// It is placed before being added to listOfDeadPieces, so the current count is the index
		// of its new slot.
		this.RemovePiece(piece);
		listOfDeadPieces.Add(piece); 
	}
	
	/// <summary>
	/// Place the dead piece object in the dead area
	/// </summary>
	private void PlaceInDeadArea(Piece piece, Vector3 startPos, int signMultiplier = 1)
	{
		Transform _tr = piece.GetGameObject().transform;
		
		// Dead pieces fill two columns: even counts go in the left column, odd counts sit 0.75 to
		// the right. Each pair moves one row of 0.85, upward when the sign is 1 and downward when
		// it is -1. The fifth dead piece (count 4) lands at startPos plus 1.7 up.
		_tr.localPosition = startPos +
				((listOfDeadPieces.Count/2) * Vector3.up * signMultiplier * 0.85f) + //<-- vertical position
				((listOfDeadPieces.Count%2) * Vector3.right * 0.75f); //<-- horizontal position
		
		_tr.localScale = Vector3.one * 0.8f;
		
		piece.Idle();
	}
	
	/// <summary>
	/// Check all the pieces on board to see 
	/// if any of them can Move and Attack and 
	/// update the player lists
	/// </summary>	
	public void CalculateAllPossibleMovesAndAttacks()
	{
		// Both lists are rebuilt from scratch, so they are stale until this runs again after the
		// board changes.
		listOfPiecesThatCanMove.Clear();
		listOfPiecesThatCanAttack.Clear();
		
		foreach(Piece x in listOfPiecesOnBoard)
		{
			x.CalculatePossibleMovesAndAttacks();
			
			if(x.GetPossibleMoves().Count > 0) listOfPiecesThatCanMove.Add(x);
			if(x.GetPossibleAttacks().Count > 0) listOfPiecesThatCanAttack.Add(x);
		}
	}
	
	/// <summary>
	/// Gets the list of pieces of the player
	/// </summary>
	public List<Piece> GetPiecesOnBoard() { return listOfPiecesOnBoard; }
	
	public List<Piece> GetPiecesThatCanMove() { return listOfPiecesThatCanMove; }
	public List<Piece> GetPiecesThatCanAttack() { return listOfPiecesThatCanAttack; }
	
	public bool CheckForAttackPiece(Piece p)
	{
		// If no piece can capture, every piece is allowed. Otherwise only a piece that can capture
		// may be chosen.
		if(listOfPiecesThatCanAttack.Count == 0) return true;
		
		return listOfPiecesThatCanAttack.Contains(p);
	}
	
	public bool DoIHaveAMove() { return (listOfPiecesThatCanMove.Count > 0); }
	
	public bool DoIHaveToAttack() { return (listOfPiecesThatCanAttack.Count > 0); }
	
	public int GetTotalPiecesOnBoard() { return listOfPiecesOnBoard.Count; }
	
	public bool IsLastPieceBishop()
	{
		// This is true only when exactly one piece remains. An empty list gives false.
		if( (listOfPiecesOnBoard.Count == 1) && (listOfPiecesOnBoard[0].type == Piece.TYPES.BISHOP) ) return true;
		
		return false;
	}
}
