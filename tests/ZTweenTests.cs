/*
 * Each test drives the tweens the way a game loop would, by setting the frame time and then
 * running one update pass through Frame. The asserts check the interpolated values, the delay and
 * the return leg, and when and how often the completion callback fires.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The tweens, as a caller of the library runs them frame by frame.
/// </summary>
public class ZTweenTests
{
	/// <summary>
	/// Sets the step the tweens read as this frame's elapsed time, then advances the started tweens
	/// once.
	/// </summary>
	private static void Frame(float seconds)
	{
		Time.deltaTime = seconds;
		ZTweenBase.UpdateTweens();
	}

	[Fact]
	public void LinearTweenPassesTheMiddleAndEndsOnTheEndValueOnce()
	{
		float value = 0;
		int completed = 0;
		ZTweenFloat tween = new ZTweenFloat(2, 6, 1);
		tween.onUpdateFunc = v => value = v;
		tween.OnCompleteFunc = () => completed++;
		tween.Start();
		// Halfway through a 1 s linear tween from 2 to 6 gives 2 + 4 × 0.5 = 4.
		Frame(0.5f);
		Assert.Equal(4, value, 4);
		// These frames bring elapsed time to 1.4 s, past the 1 s duration, yet the value must stay
		// at 6 and completion must count once.
		Frame(0.3f);
		Frame(0.3f);
		Frame(0.3f);
		Assert.Equal(6, value);
		Assert.Equal(1, completed);
	}

	[Fact]
	public void EaseOutSineIsAheadOfLinear()
	{
		Assert.True(EasingEquations.TweenFloat(0.5f, 0, 1, 1, EasingEquations.Ease.EaseOutSine) > EasingEquations.TweenFloat(0.5f, 0, 1, 1, EasingEquations.Ease.Linear));
	}

	[Fact]
	public void DelayHoldsTheStartAndReturnComesBackBeforeCompleting()
	{
		float value = 0;
		bool completed = false;
		// The arguments give 0 to 10 over 1 s, linear easing, a 0.5 s delay and a return leg.
		ZTweenFloat tween = new ZTweenFloat(0, 10, 1, EasingEquations.Ease.Linear, 0.5f, true);
		tween.onUpdateFunc = v => value = v;
		tween.OnCompleteFunc = () => completed = true;
		tween.Start();
		Frame(0.25f);
		Assert.Equal(0, value);
		// This frame ends the 0.5 s delay, so the next 1 s frame covers the whole forward leg.
		Frame(0.25f);
		Frame(1f);
		Assert.Equal(10, value);
		// The return leg is still ahead, so completion must not fire yet.
		Assert.False(completed);
		Frame(0.5f);
		Assert.Equal(5, value, 4);
		Frame(0.5f);
		Assert.Equal(0, value);
		Assert.True(completed);
	}

	[Fact]
	public void Vector3TweenEasesEachAxisOnItsOwn()
	{
		Vector3 value = Vector3.zero;
		ZTweenVector3 tween = new ZTweenVector3(new Vector3(0, 2, 4), new Vector3(1, 2, 0), 1);
		tween.OnUpdateFunc = v => value = v;
		tween.Start();
		// At half time, x goes 0→1 to 0.5, y stays at 2 and z goes 4→0 to 2.
		Frame(0.5f);
		Assert.Equal(0.5f, value.x, 4);
		Assert.Equal(2, value.y, 4);
		Assert.Equal(2, value.z, 4);
		Frame(0.5f);
	}
}
