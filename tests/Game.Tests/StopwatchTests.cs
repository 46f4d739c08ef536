/*
 * Checks a countdown KStopwatch: frames do nothing before Start, then 65.5 seconds less 0.5 reads
 * "01:05", and a 100-second frame stops it at zero and ends it.
 */
using Xunit;

public class StopwatchTests
{
	[Fact]
	public void CountdownStopsAtZeroAndEnds()
	{
		KStopwatch watch = new KStopwatch(KStopwatch.STOPWATCHTYPE.MINUS);
		watch.TotalTime = 65.5f;
		watch.FrameMove(10.0f);
		Assert.Equal(65.5f, watch.TotalTime);	// not started: nothing moves

		watch.Start();
		watch.FrameMove(0.5f);
		Assert.Equal("01:05", watch.TimeToString());
		Assert.False(watch.isEnd);

		watch.FrameMove(100.0f);
		Assert.Equal(0.0f, watch.TotalTime);
		Assert.Equal(0.5f, watch.AccumulateTime);
		Assert.True(watch.isEnd);
	}
}
