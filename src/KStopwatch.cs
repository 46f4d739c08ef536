/*
 * Tracks a float seconds value that the caller advances by calling FrameMove each frame with the
 * elapsed time. A PLUS stopwatch counts up, while a MINUS one counts down to zero and adds the
 * time spent counting to accumulateTime. Start, Stop and Pause only switch a state flag that
 * FrameMove and isEnd read. TimeToString and MSTimeToString format the value through one reused
 * StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class KStopwatch
{
    public enum STOPWATCHTYPE
    {
        PLUS,
        MINUS,
    }

    private enum STATE
    {
        Start,
        Stop,
        Pause,
    }

    private STOPWATCHTYPE stopwatchType;
    private float totalTime;
    private float accumulateTime;
    private STATE state = STATE.Stop;
    private StringBuilder stringBuilder = new StringBuilder();

    public KStopwatch(STOPWATCHTYPE type)
    {
        stopwatchType = type;
        Init();
    }

    public float TotalTime
    {
        get { return totalTime; }
        set { totalTime = value; }
    }

    public float AccumulateTime
    {
        get { return accumulateTime; }
    }

    public bool isEnd
    {
        get
        {
            // A countdown ends once it is running and has reached zero. A count-up stopwatch
            // counts as ended only after Stop, so a paused one is not ended.
            if (stopwatchType == STOPWATCHTYPE.MINUS)
            {
                return state == STATE.Start && totalTime <= 0.0f;
            }
            return state == STATE.Stop;
        }
    }

    public double TotalMilliseconds
    {
        get { return ToTimeSpan().TotalMilliseconds; }
    }

    public TimeSpan ToTimeSpan()
    {
        // Fractions are dropped: 125.7 seconds becomes 2 minutes 5 seconds, so TotalMilliseconds
        // yields 125000.
        return new TimeSpan(0, ((int)totalTime / 60), ((int)totalTime % 60));
    }

    public void ResetAccumulateTime()
    {
        accumulateTime = 0.0f;
    }

    public void Init()
    {
        totalTime = 0.0f;
        accumulateTime = 0.0f;
    }

    public void Start()
    {
        state = STATE.Start;
    }

    public void Stop()
    {
        state = STATE.Stop;
    }

    public void Pause()
    {
        state = STATE.Pause;
    }

    public void FrameMove(float time)
    {
        if (state == STATE.Start)
        {
            if (stopwatchType == STOPWATCHTYPE.MINUS)
            {
                totalTime -= time;
                // The countdown is clamped at zero, and the step that reaches zero is not added to
                // accumulateTime.
                if (totalTime <= 0.0f)
                {
                    totalTime = 0.0f;
                }
                else
                {
                    accumulateTime += time;
                }
            }
            else
            {
                totalTime += time;
            }
        }
    }

    public string TimeToString()
    {
        stringBuilder.Remove(0, stringBuilder.Length);

        stringBuilder.AppendFormat("{0:00}:{1:00}", (int)totalTime / 60, (int)totalTime % 60);

        return stringBuilder.ToString();
    }

    public string MSTimeToString()
    {
        stringBuilder.Remove(0, stringBuilder.Length);

        // Hundredths show only while running in the last ten seconds: 7.456 gives ":45" because
        // (int)745.6 % 100 is 45. Otherwise the result is an empty string.
        if (totalTime < 10.0f && state == STATE.Start)
        {
            stringBuilder.AppendFormat(":{0:00}", ((int)(totalTime * 100) % 100));
        }

        return stringBuilder.ToString();
    }
}
