/// <summary>
/// A string-keyed singleton store of KSummon objects.
/// </summary>
public class SmContainer : SingletonSD<SmContainer, string, KSummon>
{
}
