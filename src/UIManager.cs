using UnityEngine;

/// <summary>
/// Shows the game's messages to the player and keeps the last one shown.
/// </summary>
public class UIManager
{
	public static UIManager Instance;

	public string lastText;

	public void ShowGameOver(bool playerWon)
	{
		Show(playerWon ? "Game over: you win" : "Game over: you lose");
	}

	public void ShowDraw()
	{
		Show("Game over: draw");
	}

	public void ShowInstruction(string text)
	{
		Show(text);
	}

	private void Show(string text)
	{
		lastText = text;
		Debug.Log(text);
	}
}
