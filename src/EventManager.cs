using System;

/// <summary>
/// Hands each tap on a square to the handlers registered for it. A dispatch calls the handlers
/// registered when it began, so they may register and unregister while it runs.
/// </summary>
public class EventManager
{
	private Action<Square> onSquareTouch;

	public void RegisterSquareTouchEvent(Action<Square> handler)
	{
		onSquareTouch += handler;
	}

	public void UnRegisterSquareTouchEvent(Action<Square> handler)
	{
		onSquareTouch -= handler;
	}

	public void DispatchSquareTouchEvent(Square square)
	{
		onSquareTouch?.Invoke(square);
	}
}
