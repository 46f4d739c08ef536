/*
 * Holds one bullet collision: hit point, origin, distance and collider tag.
 */
using UnityEngine;

public class KBulletCollideInfo
{
    public Vector3 vHitPos;
    public Vector3 vOriginPos;
    public float fDistance;
    public string Collidertag;
}
