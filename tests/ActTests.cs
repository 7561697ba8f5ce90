/*
 * Exercises the act tree and the event bus. StepAct is a leaf act that logs Time.time on every
 * Play and finishes itself unless autoFinish is cleared, so a test can hold a child open and later
 * call Finish by hand. ActSerial is expected to start each child when the one before it finishes,
 * after that child's own delay. ActParallel is expected to report finished once every child has.
 * Host.Run advances scene time so that delayed starts come due.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ActTests : SceneTest
{
    private class StepAct : Act
    {
        public readonly List<float> plays = new List<float>();
        public bool autoFinish = true;

        public override void Play()
        {
            base.Play();
            plays.Add(Time.time);
            if (autoFinish) Finish();
        }
    }

    [Fact]
    public void SerialChainPlaysEachChildOnceAfterItsDelayWhenTheOneBeforeFinishes()
    {
        // b never finishes by itself, so the chain must wait at b: c stays unplayed through the 2
        // s run and plays only after b.Finish().
        StepAct a = new StepAct(), b = new StepAct { autoFinish = false }, c = new StepAct();
        b.SetDelay(1f);
        ActSerial serial = new ActSerial();
        serial.AddChildAct(new List<Act> { a, b, c });
        int finished = 0;
        serial.SetFinishCallBack(act => finished++);
        serial.Play();
        Host.Run(2f);
        Assert.Single(a.plays);
        Assert.Single(b.plays);
        // b is delayed 1 s from a's start; the 0.99 to 1.05 window allows for the frame step of
        // Host.Run.
        Assert.InRange(b.plays[0] - a.plays[0], 0.99f, 1.05f);
        Assert.Empty(c.plays);
        b.Finish();
        Host.Run(1f);
        Assert.Single(c.plays);
        // The serial's own finish callback fires once, and only after the last child has finished.
        Assert.Equal(1, finished);
    }

    [Fact]
    public void ListRefusesANullChildAndChangesWhilePlaying()
    {
        ActSerial serial = new ActSerial();
        StepAct a = new StepAct { autoFinish = false };
        // A null child is refused with a logged message and is not added.
        Assert.Contains("行为节点为空", Logged(() => serial.AddChildAct((Act)null)));
        serial.AddChildAct(a);
        serial.Play();
        // Once the serial is playing, adding and removing are both refused and logged, so the list
        // still holds just a.
        string log = Logged(() =>
        {
            serial.AddChildAct(new StepAct());
            serial.RemoveChildAct(a);
        });
        Assert.Contains("不能新增子节点", log);
        Assert.Contains("不能移除子节点", log);
        Assert.Equal(new List<Act> { a }, serial.m_childAct);
    }

    [Fact]
    public void EmptySerialFinishesOnEachPlayAndStopsPlaying()
    {
        ActSerial serial = new ActSerial();
        int finished = 0;
        serial.SetFinishCallBack(act => finished++);
        // With no children, each Play finishes at once: two plays give two callbacks and leave
        // m_playing false.
        serial.Play();
        serial.Play();
        Assert.Equal(2, finished);
        Assert.False(serial.m_playing);
    }

    [Fact]
    public void SerialStopCancelsTheRestAndReleaseClears()
    {
        StepAct a = new StepAct(), b = new StepAct();
        b.SetDelay(1f);
        ActSerial serial = new ActSerial();
        serial.AddChildAct(new List<Act> { a, b });
        // Repeated twice: a plays at once on each Play, while Stop cancels b's pending 1 s start,
        // so b never plays even across the 2 s run.
        for (int round = 1; round <= 2; round++)
        {
            serial.Play();
            Host.Frame();
            serial.Stop();
            Host.Run(2f);
            Assert.Equal(round, a.plays.Count);
            Assert.Empty(b.plays);
        }
        serial.Release();
        Assert.Empty(serial.m_childAct);
    }

    [Fact]
    public void ParallelListFinishesOnceEveryChildHasFinishedAlsoOnASecondPlay()
    {
        StepAct a = new StepAct(), b = new StepAct { autoFinish = false };
        b.SetDelay(0.5f);
        ActParallel parallel = new ActParallel();
        parallel.AddChildAct(new List<Act> { a, b });
        int finished = 0;
        parallel.SetFinishCallBack(act => finished++);
        for (int round = 1; round <= 2; round++)
        {
            // a finishes at once, but b waits out its 0.5 s delay and then the manual Finish. The
            // callback count therefore lags by one until b.Finish(), and the second round shows
            // that the finished state resets between plays.
            parallel.Play();
            Host.Run(1f);
            Assert.Equal(round, a.plays.Count);
            Assert.Equal(round, b.plays.Count);
            Assert.Equal(round - 1, finished);
            b.Finish();
            Assert.Equal(round, finished);
        }
        // Stop right after Play cancels b's delayed start, so b's play count stays at 2 and the
        // list is no longer playing.
        parallel.Play();
        parallel.Stop();
        Host.Run(1f);
        Assert.Equal(2, b.plays.Count);
        Assert.False(parallel.m_playing);
    }

    [Fact]
    public void EventBusDeliversToTheTypesHandlersUntilUnregisteredOrReleased()
    {
        EventManager bus = EventManager.Instance;
        List<string> got = new List<string>();
        // The handler records the sender, the event type and the first pushed argument.
        EventManager.EventHandler onA = (sender, e) => got.Add(sender + " " + e.type + " " + e.eventArgs.args[0]);
        EventManager.EventHandler onB = (sender, e) => got.Add("b");
        bus.Register("a", onA);
        bus.Register("b", onB);
        bus.PushEvent("a", "me", 7);
        Assert.Equal(new[] { "me a 7" }, got);
        // After UnRegister the next push on a adds nothing. Release then drops every registration,
        // including the re-registered onA and onB, so got keeps its single entry.
        bus.UnRegister("a", onA);
        bus.PushEvent("a", "me", 7);
        bus.Register("a", onA);
        bus.Release();
        bus.PushEvent("a", "me", 7);
        bus.PushEvent("b", "me");
        Assert.Single(got);
    }
}
