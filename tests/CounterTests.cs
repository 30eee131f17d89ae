/*
 * Checks the score and time counters, which share the statics ScoreInit.score and TimeInit.timing:
 * each counter gets its own object, and the test reads the static after the frames that should
 * have changed it.
 */
using UnityEngine;
using Xunit;

public class CounterTests : GameTest
{
    /// <summary>
    /// Runs one frame before returning, so the component's start-up work has already reached the
    /// shared value.
    /// </summary>
    static T Counter<T>() where T : Component
    {
        var counter = Levels.Make(typeof(T).Name, new Vector3(0, 0, 0)).Add<T>();
        Host.Frame();
        return counter;
    }

    [Fact]
    public void ScoreIsSetAndAddedOnStartDestroyAndDisable()
    {
        Levels.Make("score", new Vector3(0, 0, 0)).Add<ScoreInit>().SetScore = 5;
        Host.Frame();
        Assert.Equal(5, ScoreInit.score);
        Counter<ScoreIncrementCreate>();
        Assert.Equal(6, ScoreInit.score);
        var disabled = Counter<ScoreIncrementDisable>().gameObject;
        disabled.SetActive(false);
        disabled.SetActive(true);
        disabled.SetActive(false);
        // Each of the two disables adds one and the enable between them adds nothing, so 6 becomes
        // 8.
        Assert.Equal(8, ScoreInit.score);
        Object.Destroy(Counter<ScoreIncrementDestroy>().gameObject);
        // Destroy is only queued, so a frame must pass before the destroy adds its one: 8 becomes
        // 9.
        Host.Frame();
        Assert.Equal(9, ScoreInit.score);
        Counter<ScoreSet>();
        Assert.Equal(1, ScoreInit.score);
    }

    [Fact]
    public void TimeIsSetCountedEveryTimerSecondsAndDrawn()
    {
        Counter<TimeSet>();
        Assert.Equal(1, TimeInit.timing);
        var draw = Levels.Make("draw", new Vector3(0, 0, 0));
        draw.Add<GUIText>();
        draw.Add<TimeDraw>();
        var timer = Levels.Make("timer", new Vector3(0, 0, 0)).Add<TimeIncrementTimer>();
        timer.timer = 2;
        timer.IncrementAmount = 3;
        Host.Run(1.9f);
        Assert.Equal(1, TimeInit.timing);
        Host.Run(4.2f);
        // The timer adds 3 every 2 seconds, so there is nothing by 1.9 s, then ticks at 2, 4 and 6
        // s: 1 + 3 × 3 = 10.
        Assert.Equal(10, TimeInit.timing);
        Assert.Equal("10", Get<GUIText>(draw).text);
        Levels.Make("time", new Vector3(0, 0, 0)).Add<TimeInit>().SetTiming = 4;
        Host.Frame();
        Assert.Equal(4, TimeInit.timing);
    }

    [Fact]
    public void TimerCountsOnlyBetweenItsExclusiveLimits()
    {
        var timer = Levels.Make("timer", new Vector3(0, 0, 0)).Add<TimeIncrementTimer>();
        timer.timer = 1;
        timer.LimitLow = 2;
        timer.LimitHigh = 5;
        TimeInit.timing = 2;
        Host.Run(3.1f);
        // The limits are exclusive: a count equal to LimitLow 2 is not raised in three ticks,
        // while from 3 it climbs and stops at LimitHigh 5.
        Assert.Equal(2, TimeInit.timing);
        TimeInit.timing = 3;
        Host.Run(5);
        Assert.Equal(5, TimeInit.timing);
    }
}
