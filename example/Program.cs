// The host's part of a level: builds the scene from the game's own components, wires the trigger's event
// as a level designer would, runs frames and delivers the contact as the physics engine would.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Reassigned by BuildLevel on each build of Level1.
    /// </summary>
    private static GameObject s_unit;
    private static GameObject s_goal;
    private static EventResult s_result;

    public static void Main()
    {
        // LoadScene only records the name. The Host.Frame below builds the scene through
        // BuildLevel and runs Awake, where GameLevel hands the level to GameCtrl.
        SceneManager.Register("Level1", BuildLevel);
        SceneManager.LoadScene("Level1");
        Host.Frame();
        while (GameCtrl.Instance.gameState == EGameState.Playing && Time.time < 10f)
        {
            Host.Frame();
            // At 1/30 s a frame, Time.time * 30 is the frame count, so % 15 logs every half
            // second, e.g. frame 15 at t=0.50.
            if (Math.Round(Time.time * 30) % 15 == 0) Print("walking");
            // The goal is at x=4, so this holds from x=3.5. With no physics, SendMessage delivers
            // the contact on each such frame.
            if (s_unit.transform.position.x >= s_goal.transform.position.x - 0.5f)
            {
                Print("reaches the goal");
                s_goal.SendMessage("OnTriggerEnter2D", s_unit.GetComponent<Collider2D>());
            }
        }
        Host.Run(1f);
        Animator animator = GameCtrl.Instance.curUnitAnimation.GetComponent<Animator>();
        Console.WriteLine("GameOver: GameResult={0}, Animator gameover={1} AttackID={2}, unit at {3}, target {4}",
            GameCtrl.Instance.GameResult, animator.GetBool("gameover"), animator.GetFloat("AttackID"),
            GameCtrl.Instance.curUnitAnimation.transform.position, GameCtrl.Instance.curGameLevel.GetTargetPos());

        s_result.Replay();
        // A requested scene load applies only in a frame, which rebuilds Level1 through
        // BuildLevel.
        Host.Frame();
        Print("level loaded anew");
        // PlayPanel's object is kept by DontDestroyOnLoad, so the count survives reloads.
        Console.WriteLine("replayCount={0}", GameCtrl.Instance.playPanel.replayCount);
    }

    private static void Print(string what)
    {
        Console.WriteLine("t={0:F2} {1}: unit x={2:F2}, state {3}", Time.time, what, s_unit.transform.position.x, GameCtrl.Instance.gameState);
    }

    private static void BuildLevel()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        s_unit = new GameObject("Unit");
        s_unit.AddComponent<NPCMove>().moveDirection = 1;
        s_unit.AddComponent<Collider2D>();
        GameObject body = new GameObject("Body");
        body.transform.SetParent(s_unit.transform);
        body.AddComponent<UnitAnimation>();
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(5, 0, 0);
        s_goal = new GameObject("Goal");
        s_goal.transform.position = new Vector3(4, 0, 0);
        TriggerCollision trigger = s_goal.AddComponent<TriggerCollision>();

        // GameLevel.Awake reads these fields only at the next frame, so setting them after
        // AddComponent is early enough.
        GameLevel level = new GameObject("Level1").AddComponent<GameLevel>();
        level.levelId = 1;
        level.target = target.transform;
        level.unit = s_unit;
        s_result = level.gameObject.AddComponent<EventResult>();
        trigger.m_voidEvent = new VoidEvent();
        // Listeners run in the order they were added: StopMove, then Win.
        trigger.m_voidEvent.AddListener(s_unit.GetComponent<NPCMove>().StopMove);
        trigger.m_voidEvent.AddListener(s_result.Win);
    }
}
