/// <summary>
/// Abnormal container keyed by instance ID; the sorted key order fixes update order.
/// </summary>
public class AnContainer : SingletonSD<AnContainer, string, KAbnormal>
{
}
