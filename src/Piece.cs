using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One chess piece: its side, its square and the moves and captures open to it. On the real board
/// it has a GameObject; on a look-ahead board it is logic only.
/// </summary>
public class Piece
{
	public enum TYPES { PAWN, ROOK, KNIGHT, BISHOP, QUEEN, KING }

	public TYPES type;
	public int row, col;
	public Player player;

	private static readonly int[,] STRAIGHT = { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };
	private static readonly int[,] DIAGONAL = { { 1, 1 }, { 1, -1 }, { -1, 1 }, { -1, -1 } };
	private static readonly int[,] KNIGHT_JUMPS = { { 1, 2 }, { 2, 1 }, { 2, -1 }, { 1, -2 }, { -1, -2 }, { -2, -1 }, { -2, 1 }, { -1, 2 } };

	// Empty squares it may go to, and squares of the other side's pieces it may take
	private List<Square> listOfPossibleMoves;
	private List<Square> listOfPossibleAttacks;

	private GameObject gameObject;
	private SpriteRenderer spriteRenderer;
	private SpriteRenderer highlightRenderer;
	private SpriteRenderer deathIconRenderer;
	private Animator animator;
	private Vector3 prevScale;

	public Piece(TYPES t, int r, int c, Player p, bool hasGameObject)
	{
		type = t;
		row = r;
		col = c;
		player = p;
		listOfPossibleMoves = new List<Square>();
		listOfPossibleAttacks = new List<Square>();

		if(hasGameObject)
		{
			// The art is a blank sprite tinted with the side's colour, red for p1 and blue for p2.
			gameObject = new GameObject(type.ToString());
			spriteRenderer = gameObject.AddComponent<SpriteRenderer>();
			spriteRenderer.color = player == player.GetBoard().p1 ? Color.red : Color.blue;
			animator = gameObject.AddComponent<Animator>();
			highlightRenderer = AddHiddenSprite("Highlight");
			deathIconRenderer = AddHiddenSprite("DeathIcon");
			gameObject.transform.localPosition = GetSquare().GetPos();
			Idle();
		}
	}

	private SpriteRenderer AddHiddenSprite(string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(gameObject.transform);
		SpriteRenderer sprite = child.AddComponent<SpriteRenderer>();
		sprite.enabled = false;
		return sprite;
	}

	public GameObject GetGameObject() { return gameObject; }
	public Transform GetTransform() { return gameObject.transform; }
	public Square GetSquare() { return player.GetBoard().GetSquare(row, col); }
	public List<Square> GetPossibleMoves() { return listOfPossibleMoves; }
	public List<Square> GetPossibleAttacks() { return listOfPossibleAttacks; }

	public bool canMoveTo(Square square)
	{
		return listOfPossibleMoves.Contains(square) || listOfPossibleAttacks.Contains(square);
	}

	/// <summary>
	/// Fills both lists from the board as it stands: p1's pawns go toward row 7, p2's toward row 0.
	/// </summary>
	public void CalculatePossibleMovesAndAttacks()
	{
		listOfPossibleMoves.Clear();
		listOfPossibleAttacks.Clear();
		switch(type)
		{
		case TYPES.PAWN:
			AddPawnMoves();
			break;
		case TYPES.KNIGHT:
			AddMoves(KNIGHT_JUMPS, 1);
			break;
		case TYPES.BISHOP:
			AddMoves(DIAGONAL, 7);
			break;
		case TYPES.ROOK:
			AddMoves(STRAIGHT, 7);
			break;
		case TYPES.QUEEN:
			AddMoves(STRAIGHT, 7);
			AddMoves(DIAGONAL, 7);
			break;
		case TYPES.KING:
			AddMoves(STRAIGHT, 1);
			AddMoves(DIAGONAL, 1);
			break;
		}
	}

	/// <summary>
	/// Goes up to range squares in each direction, stopping at the edge or at the first piece,
	/// which is a capture when it is the other side's.
	/// </summary>
	private void AddMoves(int[,] directions, int range)
	{
		for(int i = 0; i < directions.GetLength(0); i++)
		{
			for(int step = 1; step <= range; step++)
			{
				Square sq = player.GetBoard().GetSquare(row + directions[i, 0] * step, col + directions[i, 1] * step);
				if(sq == null)
				{
					break;
				}
				if(!sq.HasPiece())
				{
					listOfPossibleMoves.Add(sq);
					continue;
				}
				if(sq.HasEnemyPiece(player))
				{
					listOfPossibleAttacks.Add(sq);
				}
				break;
			}
		}
	}

	private void AddPawnMoves()
	{
		Board board = player.GetBoard();
		int forward = player == board.p1 ? 1 : -1;
		Square ahead = board.GetSquare(row + forward, col);
		if(ahead != null && !ahead.HasPiece())
		{
			listOfPossibleMoves.Add(ahead);
			// Two steps only from the starting row, and only when both squares are empty.
			Square twoAhead = board.GetSquare(row + 2 * forward, col);
			if(row == (forward == 1 ? 1 : 6) && !twoAhead.HasPiece())
			{
				listOfPossibleMoves.Add(twoAhead);
			}
		}
		for(int side = -1; side <= 1; side += 2)
		{
			Square target = board.GetSquare(row + forward, col + side);
			if(target != null && target.HasEnemyPiece(player))
			{
				listOfPossibleAttacks.Add(target);
			}
		}
	}

	/// <summary>
	/// Leaves its square for the given one; moveGameObject also places its GameObject there.
	/// </summary>
	public void MoveTo(int r, int c, bool moveGameObject)
	{
		GetSquare().RemovePiece();
		row = r;
		col = c;
		GetSquare().AddPiece(this);
		if(moveGameObject)
		{
			Move(GetSquare().GetPos());
		}
	}

	public void Move(Vector3 pos)
	{
		gameObject.transform.localPosition = pos;
	}

	/// <summary>
	/// Turns the sprite toward the square, flipping it to the left for a lower column.
	/// </summary>
	public void Face(Square square)
	{
		prevScale = gameObject.transform.localScale;
		Vector3 scale = prevScale;
		scale.x = Math.Abs(scale.x) * (square.col < col ? -1 : 1);
		gameObject.transform.localScale = scale;
	}

	public void ReturnToPrevDirn()
	{
		gameObject.transform.localScale = prevScale;
	}

	public void Walk() { animator.Play("Walk"); }
	public void Idle() { animator.Play("Idle"); }
	public void HasKilled() { animator.Play("Kill"); }

	/// <summary>
	/// Sends the piece to its owner's dead area.
	/// </summary>
	public void Die()
	{
		player.AddDeadPiece(this);
	}

	public void Highlight(bool val)
	{
		highlightRenderer.enabled = val;
	}

	/// <summary>
	/// Dims the piece to half alpha or restores it; with onlyPlayerPiece the computer's pieces are
	/// left as they are.
	/// </summary>
	public void Dim(bool val, bool onlyPlayerPiece = false)
	{
		if(onlyPlayerPiece && player != player.GetBoard().p1)
		{
			return;
		}
		Color color = spriteRenderer.color;
		color.a = val ? 0.5f : 1f;
		spriteRenderer.color = color;
	}

	public void ShowDeathIcon(bool val)
	{
		deathIconRenderer.enabled = val;
	}
}
