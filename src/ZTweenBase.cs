using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timing shared by the tweens: once started, a tween advances each frame (UpdateTweens) after its
/// start delay, and ends when it reaches its time.
/// </summary>
public class ZTweenBase
{
	public class TweenParams
	{
		public float timeToEnd;
		public EasingEquations.Ease easeType;
		public float startDelay;
		public bool returnToOriginal;
	}

	/// <summary>
	/// Tweens started and not yet ended.
	/// </summary>
	private static List<ZTweenBase> tweensInPlay = new List<ZTweenBase>();

	public TweenParams tweenParams;
	public float currentTime;
	public Action OnCompleteFunc;

	private float delayTime;
	private bool returning;

	public ZTweenBase(float time, EasingEquations.Ease easeType, float startDelay, bool returnToOriginal)
	{
		tweenParams = new TweenParams { timeToEnd = time, easeType = easeType, startDelay = startDelay, returnToOriginal = returnToOriginal };
	}

	public void Start()
	{
		tweensInPlay.Add(this);
	}

	/// <summary>
	/// Advances every tween in play by one frame; a tween started during the frame waits for the
	/// next one.
	/// </summary>
	public static void UpdateTweens()
	{
		foreach(ZTweenBase tween in tweensInPlay.ToArray())
		{
			if(tween.delayTime < tween.tweenParams.startDelay)
			{
				tween.delayTime += Time.deltaTime;
				continue;
			}
			tween.Update();
			if(tween.currentTime >= tween.tweenParams.timeToEnd)
			{
				tween.End();
			}
		}
	}

	public virtual void Update()
	{
		currentTime = Math.Min(currentTime + Time.deltaTime, tweenParams.timeToEnd);
	}

	/// <summary>
	/// With returnToOriginal the first end plays the tween back once; otherwise it leaves play and
	/// calls OnCompleteFunc.
	/// </summary>
	public virtual void End()
	{
		if(tweenParams.returnToOriginal && !returning)
		{
			Return();
			return;
		}
		tweensInPlay.Remove(this);
		OnCompleteFunc?.Invoke();
	}

	public virtual void Return()
	{
		returning = true;
		currentTime = 0;
	}
}
