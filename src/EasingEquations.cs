using System;

/// <summary>
/// Easing curves: each gives the value at time t of a tween from start over change (end minus
/// start) in duration.
/// </summary>
public class EasingEquations
{
	public enum Ease
	{
		Linear,
		EaseOutSine
	}

	public static float TweenFloat(float t, float start, float change, float duration, Ease ease)
	{
		switch(ease)
		{
		case Ease.EaseOutSine:
			return change * (float)Math.Sin(t / duration * (Math.PI / 2)) + start;
		default:
			return change * t / duration + start;
		}
	}
}
