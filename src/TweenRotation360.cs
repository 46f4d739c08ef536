/*
 * Loops with duration 1, lerping Euler angles rather than rotations, so going from 0 to 360
 * degrees turns a full circle.
 */
using UnityEngine;

/// <summary>
/// 360도 돌리고 싶을때 쓰세요
/// </summary>

public class TweenRotation360 : TweenRotation
{
    override protected void Start()
    {
        base.Start();
        duration = 1;
        style = Style.Loop;
    }

    override protected void OnUpdate(float factor, bool isFinished)
    {
        cachedTransform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
    }
}
