/// <summary>
/// Pairs a distance with a speed, both as floats.
/// </summary>
public struct ActionParam
{
    public float distance;
    public float speed;

    public ActionParam(float d, float s)
    {
        distance = d;
        speed = s;
    }
}
