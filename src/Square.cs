/*
 * Board cell holding its row, column, occupying piece and optional sprite. Touches are forwarded
 * through the event manager once the game has started. The highlight methods recolour the sprite
 * to show the selection, forced attackers, moves and targets.
 */
using UnityEngine;

public class Square
{
	public int row, col;
	private Piece piece;
	private GameObject gameObject;
	public SpriteRenderer spriteRenderer;
	private Color originalColor;

	public Square(int r, int c, GameObject obj)
	{
		row = r;
		col = c;

		gameObject = obj;
		
		// Without a GameObject no click handler or sprite is set up, so the highlight methods and
		// GetPos are for squares built with one.
		if (gameObject != null)
		{
			gameObject.GetComponent<SpriteCollider>().SetUp(OnClicked);
			
			spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			originalColor = spriteRenderer.color;
			spriteRenderer.enabled = false;			
		}
	}

	public void AddPiece(Piece p)
	{
		piece = p;
	}

	public void RemovePiece()
	{
		piece = null;
	}

	public bool HasPiece()
	{
		return piece != null;
	}

	public Piece GetPiece()
	{
		return piece;
	}

	public Vector3 GetPos()
	{
		// Offset slightly down; DoMoveState tweens pieces to this point.
		return gameObject.transform.localPosition + Vector3.up * -0.35f;
	}

	private void OnClicked()
	{
		if (AntiChess.Instance.gameStarted)
		{
			AntiChess.Instance.eventMgr.DispatchSquareTouchEvent(this);
		}
	}

	public void Highlight()
	{
		spriteRenderer.enabled = true;
		spriteRenderer.color = Color.cyan;
	}

	public void HighlightAsMustAttack()
	{
		spriteRenderer.enabled = true;
		spriteRenderer.color = Color.yellow;
	}

	public void HighlightAsMove()
	{
		spriteRenderer.enabled = true;
		spriteRenderer.color = Color.white;
	}

	public void HighlightAsMustKill()
	{
		spriteRenderer.enabled = true;
		spriteRenderer.color = new Color(1, 0.498f, 0.3137f);
		// Expects a piece on the square, which holds for squares listed as capture targets.
		piece.ShowDeathIcon(true);
	}

	public void ClearHighlight()
	{
		spriteRenderer.color = originalColor;

		if (piece != null)
		{
			piece.ShowDeathIcon(false);
		}
		
		// Hidden again so that only squares highlighted later in the turn are shown.
		spriteRenderer.enabled = false;
	}

	public void DimPiece(bool val, bool onlyPlayerPiece = false)
	{
		if(piece != null)
		{
			piece.Dim(val, onlyPlayerPiece);
		}
	}

	/// <summary>
	/// Empty squares and enemy-held squares defer to the piece's canMoveTo; the piece's own square
	/// and a teammate's square are refused.
	/// </summary>
	public bool CanPieceMoveToMe(Piece p)
	{
		if(this.piece != null)
		{
			if(this.piece == p)
			{
				return false;
			}
			if(this.piece.player == p.player)
			{
				return false;
			}
			else
			{
				return p.canMoveTo(this);
			}
		}
		else
		{
			return p.canMoveTo(this);
		}
	}

	public bool HasPlayerPiece(Player pl)
	{
		if(this.piece == null)
		{
			return false;
		}
		else
		{
			return this.piece.player == pl;
		}

	}

	public bool HasEnemyPiece(Player pl)
	{
		if(this.piece == null)
		{
			return false;
		}
		else
		{
			return this.piece.player != pl;
		}
	}

	public bool HasThisPiece(Piece p)
	{
		if(piece == null)
		{
			return false;
		}
		return piece == p;
	}

}
