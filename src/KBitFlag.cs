/// <summary>
/// Set of flags held as bits of one int; each flag is a bit value such as 1, 2 or 4.
/// </summary>
public class KBitFlag
{
	private int _values = 0;

	public int values
	{ get { return _values; } }

	public void Clear() { _values = 0; }

	public void Add(int flag) { _values |= flag; }

	public void Remove(int flag) { _values &= ~flag; }

	/// <summary>
	/// True when any bit of flag is held; 0 is never held.
	/// </summary>
	public bool Contains(int flag) { return (_values & flag) != 0; }
}
