using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

public class TimerTests
{
    /// <summary>
    /// Each timer kind used as AppController uses it: start, pause, resume and reset.
    /// </summary>
    [Theory]
    [InlineData("15ms")]
    [InlineData("seconds")]
    [InlineData("micro")]
    public void CountsPausesResumesAndResets(string kind)
    {
        int ticks = 0;
        ComponentBase timer;
        Func<double> elapsedMs;
        if (kind == "15ms")
        {
            var stopwatch = new StopwatchTimerControl();
            stopwatch.AddElapsed((s, e) => Interlocked.Increment(ref ticks));
            timer = stopwatch;
            elapsedMs = () => stopwatch.GetElapsed().TotalMilliseconds;
        }
        else if (kind == "seconds")
        {
            var seconds = new ElapsedTimer();
            seconds.AddElapsed((s, e) => Interlocked.Increment(ref ticks));
            timer = seconds;
            elapsedMs = () => seconds.GetElapsed().TotalMilliseconds;
        }
        else
        {
            var micro = new MicroTimerControl();
            micro.AddTickHandler((s, e) => Interlocked.Increment(ref ticks));
            timer = micro;
            elapsedMs = () => micro.GetTicks() / 1000.0;
        }

        try
        {
            timer.Start(false);
            Thread.Sleep(400);
            double running = elapsedMs();
            Assert.InRange(running, 300, 2000);
            // Beyond the one tick each start raises at once, the native or thread ticks arrive.
            Assert.True(ticks >= 3, "ticks: " + ticks);

            timer.Pause();
            double paused = elapsedMs();
            int pausedTicks = ticks;
            Thread.Sleep(200);
            Assert.Equal(paused, elapsedMs());
            Assert.InRange(ticks, pausedTicks, pausedTicks + 1);

            timer.Resume();
            Thread.Sleep(200);
            Assert.True(elapsedMs() > paused + 100);

            timer.Reset();
            Thread.Sleep(50);
            Assert.Equal(0, elapsedMs());
        }
        finally
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// The 15 ms timer's native registration: a second Register replaces the first, so one
    /// Unregister ends all ticks; and a wait ends as soon as its token is cancelled.
    /// </summary>
    [Fact]
    public void RegisteringAgainReplacesTheTimerAndACancelledWaitEnds()
    {
        int ticks = 0;
        using (WaitRegistration registration = new WaitRegistration())
        {
            registration.AddTickHandler((s, e) => Interlocked.Increment(ref ticks));
            registration.Register();
            registration.Register();
            registration.Unregister();
            Thread.Sleep(50);
            int stopped = ticks;
            Thread.Sleep(200);
            Assert.Equal(stopped, ticks);
        }

        using (CancellationTokenSource cancel = new CancellationTokenSource(50))
        {
            Task wait = WaitRegistration.WaitAsync(10000, cancel.Token);
            Assert.Same(wait, Task.WhenAny(wait, Task.Delay(2000)).Result);
            Assert.True(wait.IsCanceled);
        }
    }
}
