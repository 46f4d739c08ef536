/*
 * Pairs an effect object with the time value recorded at its start.
 */
using UnityEngine;

public class RealTimeFxCollider
{
    public GameObject goFX;
    public float startTime;
}
