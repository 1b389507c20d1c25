/*
 * Eases one float from a start to an end value and hands each value to onUpdateFunc. ZTweenBase
 * supplies the timing, End reports the exact end value, and Return swaps the two endpoints after
 * base.Return.
 */
using System;
using UnityEngine;

public class ZTweenFloat:ZTweenBase
{
    public float tweenStartVal;
    public float tweenEndVal;

    public Action<float> onUpdateFunc;

    /// <summary>
    /// 当前数值
    /// </summary>
    private float currentVal;

    public ZTweenFloat(float startVal, float endVal, float time, EasingEquations.Ease easeType = EasingEquations.Ease.Linear, float startDelay = 0, bool returnToOriginal = false) : base(time, easeType, startDelay, returnToOriginal)
    {
        tweenStartVal = startVal;
        tweenEndVal = endVal;
    }

    public override void Update()
    {
        base.Update();

        // The third argument is the change, not the end: start 2 and end 10 pass 8.
        currentVal = EasingEquations.TweenFloat(currentTime, tweenStartVal, tweenEndVal-tweenStartVal, tweenParams.timeToEnd, tweenParams.easeType);

        onUpdateFunc?.Invoke(currentVal);
    }

    public override void End()
    {
        // Listeners get the end value itself rather than the last eased sample.
        onUpdateFunc?.Invoke(tweenEndVal);
        base.End();
    }

    public override void Return()
    {
        base.Return();
        float temp = tweenStartVal;
        tweenStartVal = tweenEndVal;
        tweenEndVal = temp;
    }
   
}
