using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and plays the engine's part: builds objects, wires events,
/// delivers contacts and input, runs frames.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Clear();
        SoundManager.Instance.SoundOpen = true;
    }

    protected class Fired
    {
        public int Bool, Void, Transform;
    }

    protected static T Add<T>(string name = "GameObject") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>Wires the trigger's three events as a level designer would, counting the fires.</summary>
    protected static Fired Wire(TriggerBase trigger)
    {
        Fired fired = new Fired();
        trigger.m_booEvent = new BoolEvent();
        trigger.m_booEvent.AddListener(value => { if (value) fired.Bool++; });
        trigger.m_voidEvent = new VoidEvent();
        trigger.m_voidEvent.AddListener(() => fired.Void++);
        trigger.m_transformEvent = new TransformEvent();
        trigger.m_transformEvent.AddListener(tsf => { if (tsf == null) fired.Transform++; });
        return fired;
    }

    /// <summary>A level: a unit with UnitMovement and a child with UnitAnimation, its target at (5, 0, 0).</summary>
    protected static GameLevel Level(int levelId = 1)
    {
        GameObject unit = new GameObject("Unit");
        unit.AddComponent<UnitMovement>();
        Add<UnitAnimation>("Body").transform.SetParent(unit.transform);
        GameLevel level = Add<GameLevel>("Level");
        level.levelId = levelId;
        level.unit = unit;
        level.target = new GameObject("Target").transform;
        level.target.position = new Vector3(5, 0, 0);
        return level;
    }

    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Vector3 d = expected - actual;
        Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 0.02f, "expected " + expected + ", got " + actual);
    }

    protected static void Frames(int count, float deltaTime = 1f / 30)
    {
        for (int i = 0; i < count; i++) Host.Frame(deltaTime);
    }
}
