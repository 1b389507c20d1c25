/*
 * Eases a Vector3 by running the float easing separately on x, y and z with the same time,
 * duration and ease type, then hands the combined vector to OnUpdateFunc. ZTweenBase supplies the
 * timing, End reports the exact end vector, and Return swaps the two endpoints after base.Return.
 */
using System;
using UnityEngine;

public class ZTweenVector3:ZTweenBase
{
    public Vector3 tweenStartVal;
    public Vector3 tweenEndVal;

    public Action<Vector3> OnUpdateFunc;

    /// <summary>
    /// 各方向当前数值
    /// </summary>
    private float currentValX, currentValY, currentValZ;

    /// <summary>
    /// 当前数值
    /// </summary>
    private Vector3 currentVal;

    public ZTweenVector3(Vector3 startVal, Vector3 endVal, float time, EasingEquations.Ease easeType = EasingEquations.Ease.Linear, float startDelay = 0, bool returnToOriginal = false) : base(time, easeType, startDelay, returnToOriginal)
    {
        tweenStartVal = startVal;
        tweenEndVal = endVal;

        //初始化当前数值
        currentVal = Vector3.zero;
    }

    public override void Update()
    {
        base.Update();

        // Each axis gets its own change, so going from (0,0,0) to (4,0,-2) passes 4, 0 and -2.
        currentValX = EasingEquations.TweenFloat(currentTime, tweenStartVal.x, tweenEndVal.x - tweenStartVal.x, tweenParams.timeToEnd, tweenParams.easeType);

        currentValY = EasingEquations.TweenFloat(currentTime, tweenStartVal.y, tweenEndVal.y - tweenStartVal.y, tweenParams.timeToEnd, tweenParams.easeType);

        currentValZ = EasingEquations.TweenFloat(currentTime, tweenStartVal.z, tweenEndVal.z - tweenStartVal.z, tweenParams.timeToEnd, tweenParams.easeType);

        // Vector3 is a struct, so the callback receives a copy of currentVal.
        currentVal.Set(currentValX, currentValY, currentValZ);

        OnUpdateFunc?.Invoke(currentVal);
    }

    public override void End()
    {

        OnUpdateFunc?.Invoke(tweenEndVal);

        base.End();
    }

    public override void Return()
    {
        base.Return();

        Vector3 temp = tweenStartVal;
        tweenStartVal = tweenEndVal;
        tweenEndVal = temp;
    }
}
