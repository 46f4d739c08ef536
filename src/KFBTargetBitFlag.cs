/// <summary>
/// Target bits of a skill buff's feedback side.
/// </summary>
public enum KFBTargetBitFlag
{
}
