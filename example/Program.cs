// Does the Unity engine's part for the game: loads the scene's AntiChess, runs its frames and
// delivers taps on squares read from standard input as "row col" lines.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Usage: Example [ROOKIE|TRAINEE|VETERAN|MASTER] [chess], then one "row col" line per tap.
/// </summary>
public static class Program
{
	public const float FRAME_TIME = 1f / 60f;
	/// <summary>
	/// Two seconds of frames: enough for the human's move and the computer's reply to slide.
	/// </summary>
	public const int FRAMES_PER_TAP = 120;

	public static void Main(string[] args)
	{
		GameObject scene = Load(args);
		AntiChess game = AntiChess.Instance;
		Console.WriteLine(BoardText(game.gameMgr.board));

		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(parts.Length != 2 || !int.TryParse(parts[0], out int row) || !int.TryParse(parts[1], out int col) || game.gameMgr.board.GetSquare(row, col) == null)
			{
				Console.WriteLine("Expected a line \"row col\", each from 0 to 7");
				continue;
			}
			Console.WriteLine("> " + row + " " + col);
			Tap(scene, game.gameMgr.board.GetSquare(row, col));
			Console.WriteLine(BoardText(game.gameMgr.board));
		}
	}

	/// <summary>
	/// Loads the scene's GameObject with AntiChess at the skill level and mode that the arguments
	/// give, and runs its Start.
	/// </summary>
	public static GameObject Load(string[] args)
	{
		GameManager.IS_CHESS = args.Contains("chess");
		GameObject scene = new GameObject("AntiChess");
		AntiChess game = scene.AddComponent<AntiChess>();
		game.gameMgr.currentAIType = args.Length > 0 && Enum.TryParse(args[0], out GameManager.AI_TYPE level) ? level : GameManager.AI_TYPE.ROOKIE;
		scene.SendMessage("Start");
		return scene;
	}

	/// <summary>
	/// Clicks the square, then runs the frames that its animations take.
	/// </summary>
	public static void Tap(GameObject scene, Square square)
	{
		square.spriteRenderer.gameObject.SendMessage("OnClick");
		Time.deltaTime = FRAME_TIME;
		for(int i = 0; i < FRAMES_PER_TAP; i++)
		{
			scene.SendMessage("Update");
		}
	}

	/// <summary>
	/// The board as 8 lines, row 7 first: P N B R Q K for the first player, lower case for the
	/// second, '.' for an empty square.
	/// </summary>
	public static string BoardText(Board board)
	{
		string text = "";
		for(int row = 7; row >= 0; row--)
		{
			for(int col = 0; col < 8; col++)
			{
				Piece piece = board.GetSquare(row, col).GetPiece();
				char letter = piece == null ? '.' : "PRNBQK"[(int)piece.type];
				text += piece != null && piece.player == board.p2 ? char.ToLower(letter) : letter;
			}
			text += row > 0 ? "\n" : "";
		}
		return text;
	}
}
