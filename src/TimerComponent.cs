/*
 * Named timers on one lasting object, for code that has no KUnknown of its own to hang a timer
 * on. It runs on KUnknown's timers: a timer fires every interval until its count runs out, and
 * Infinity keeps it firing until it is removed.
 */
public class TimerComponent : KImmortalSingleton<TimerComponent>
{
	// KUnknown repeats a timer whose count starts at 0 or below forever.
	public const int Infinity = 0;

	public delegate void TimerEventDelegate(string timerName);

	/// <summary>
	/// A name that is already running keeps its first timer.
	/// </summary>
	public void AddTimer(string timerName, float interval, int count, TimerEventDelegate onTimer)
	{
		SetTimer(timerName, () => { onTimer(timerName); }, interval, count);
	}

	public void RemoveTimer(string timerName)
	{
		UnsetTimer(timerName);
	}
}
