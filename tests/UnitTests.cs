/*
 * Checks game components by building scenes through the SceneTest helpers, then driving them with
 * simulated input, messages and frames from Host before asserting on transforms, animator
 * parameters and component text. Each test sets fields directly on freshly added components,
 * advances at least one frame so their update code runs, and compares results with Near or Assert.
 * Mouse input is simulated by setting Input.mousePosition and Input.heldButtons between frames.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class UnitTests : SceneTest
{
    [Fact]
    public void DraggedObjectsFollowTheMouseWithinTheirEdges()
    {
        Add<Camera>("Camera");
        DragObject dragX = Add<DragObject>();
        dragX.edgeLeftX = -1f;
        dragX.edgeRightX = 1f;
        DragObjectY dragY = Add<DragObjectY>();
        dragY.edgeBottomY = -1f;
        dragY.edgeTopY = 1f;
        DragObjectAdvance free = Add<DragObjectAdvance>();
        // One frame runs before any drag so each component's start-up code has run.
        Host.Frame();
        Vector3 Drag(Component dragged, float x, float y)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(dragged.transform.position);
            Input.heldButtons.Add(0);
            dragged.gameObject.SendMessage("OnMouseDown");
            // The mouse moves 100 pixels per requested world unit, so with this camera Drag(x, y)
            // asks for an offset of (x, y) in world space.
            Input.mousePosition = Input.mousePosition + new Vector3(x, y, 0) * 100f;
            Host.Frame();
            // Releasing the button and running another frame ends the drag before the position is
            // read.
            Input.heldButtons.Clear();
            Host.Frame();
            return dragged.transform.position;
        }
        Near(new Vector3(0.5f, 0, 0), Drag(dragX, 0.5f, 0.5f));
        // Drags add to the last position: 0.5 + 5 is clamped to edgeRightX 1, then 1 - 9 is
        // clamped to edgeLeftX -1.
        Near(new Vector3(1f, 0, 0), Drag(dragX, 5f, 0));
        Near(new Vector3(-1f, 0, 0), Drag(dragX, -9f, 0));
        // The vertical dragger ignores x, just as dragX ignored y.
        Near(new Vector3(0, 0.5f, 0), Drag(dragY, 0.5f, 0.5f));
        Near(new Vector3(0, 1f, 0), Drag(dragY, 0, 5f));
        Near(new Vector3(0, -1f, 0), Drag(dragY, 0, -9f));
        Near(new Vector3(2f, 3f, 0), Drag(free, 2f, 3f));
        free.Close();
        // After Close the free object no longer follows the mouse and stays at (2, 3).
        Near(new Vector3(2f, 3f, 0), Drag(free, 1f, 1f));
    }

    [Fact]
    public void NpcWalksUntilStoppedAndItsAnimatorFollowsItsMovement()
    {
        GameLevel level = Level();
        NPCMove npc = level.unit.AddComponent<NPCMove>();
        npc.moveDirection = 1;
        Host.Run(1f);
        Transform unit = level.unit.transform;
        // One second of walking with moveDirection 1 must end between 1.8 and 2.05.
        Assert.InRange(unit.position.x, 1.8f, 2.05f);
        UnitAnimation unitAnimation = GameCtrl.Instance.curUnitAnimation;
        Animator animator = unitAnimation.GetComponent<Animator>();
        Assert.True(animator.GetBool("Moving"));
        npc.StopMove();
        // Two frames let the stop settle before the resting position is recorded.
        Frames(2);
        float stoppedAt = unit.position.x;
        Host.Run(0.5f);
        Assert.Equal(stoppedAt, unit.position.x);
        Assert.False(animator.GetBool("Moving"));

        // Raising the unit by 0.1 on each of two frames makes it rise, which should set Jumping
        // and a SpeedY of 3, compared to two decimal places.
        for (int i = 0; i < 2; i++)
        {
            unit.position = unit.position + new Vector3(0, 0.1f, 0);
            Host.Frame();
        }
        Assert.True(animator.GetBool("Jumping"));
        Assert.Equal(3f, animator.GetFloat("SpeedY"), 2);
        // A collision with an object named Ground ends the jump on the next frame.
        level.unit.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("Ground") });
        unit.position = unit.position + new Vector3(0, 0.1f, 0);
        Host.Frame();
        Assert.False(animator.GetBool("Jumping"));

        GameObject prefabs = new GameObject("Prefabs");
        // The prefab sits under an inactive parent, so FindObjectOfType skips it and only finds
        // the active copy that Kill spawns.
        prefabs.SetActive(false);
        Transform particle = Add<Rigidbody2D>("Particle").transform;
        particle.SetParent(prefabs.transform);
        // The particle prefab field is private, so it is set through reflection.
        typeof(UnitAnimation).GetField("m_DiedParticlePrefab", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(unitAnimation, particle);
        unitAnimation.Kill();
        Rigidbody2D spawned = Object.FindObjectOfType<Rigidbody2D>();
        Near(unitAnimation.transform.position, spawned.transform.position);
        // A destroyed Unity object converts to false, so the spawned particle must last past 1.9
        // seconds and be gone by 2.1.
        Host.Run(1.9f);
        Assert.True(spawned);
        Host.Run(0.2f);
        Assert.False(spawned);
    }

    [Fact]
    public void MenuCharacterTakesThePoseOfItsState()
    {
        UIAnimation ui = Add<UIAnimation>();
        Animator animator = ui.gameObject.AddComponent<Animator>();
        ui.idlePos = new GameObject("Idle").transform;
        ui.idlePos.position = new Vector3(1, 0, 0);
        ui.downPos = new GameObject("Down").transform;
        ui.downPos.position = new Vector3(0, -1, 0);
        var cases = new (EUIAnimationState, bool, bool, float, Transform)[]
        {
            (EUIAnimationState.Idle, false, false, 0f, ui.idlePos),
            (EUIAnimationState.Move, true, false, 0f, ui.idlePos),
            (EUIAnimationState.Jump, false, true, 0f, ui.idlePos),
            (EUIAnimationState.Down, false, false, 1f, ui.downPos),
        };
        // Each case gives the Moving, Jumping and AttackID values and the pose transform the
        // character must match; only Down sets AttackID 1 and uses downPos.
        foreach (var (state, moving, jumping, attack, pos) in cases)
        {
            ui.animationState = state;
            Host.Frame();
            Assert.Equal((moving, jumping, attack), (animator.GetBool("Moving"), animator.GetBool("Jumping"), animator.GetFloat("AttackID")));
            Near(pos.position, ui.transform.position);
        }
    }

    [Fact]
    public void TextsShowTheirKeysStringInTheSystemLanguage()
    {
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        LocalizationText text = Add<LocalizationText>();
        text.key = "start";
        LocalizationMeshText mesh = Add<LocalizationMeshText>();
        mesh.key = "replay";
        Host.Frame();
        Assert.Equal(("开始", "重玩"), (text.GetComponent<Text>().text, mesh.GetComponent<TextMesh>().text));
        // Under French the same key must give "Start", the text expected when the system language
        // is not Chinese.
        Application.systemLanguage = SystemLanguage.French;
        LocalizationText fallback = Add<LocalizationText>();
        fallback.key = "start";
        Host.Frame();
        Assert.Equal("Start", fallback.GetComponent<Text>().text);
    }

    [Fact]
    public void LevelEditorTestModeShowsOnlyTheUnit()
    {
        foreach (bool test in new[] { true, false })
        {
            // A new editor is added on each pass: test true hides the UI and background and shows
            // the unit, and false does the reverse.
            ZLevelEditor editor = Add<ZLevelEditor>();
            editor.uiRoot = new GameObject("UI");
            editor.uiBG = new GameObject("BG");
            editor.unit = new GameObject("Unit");
            editor.test = test;
            Host.Frame();
            Assert.Equal((!test, !test, test), (editor.uiRoot.activeSelf, editor.uiBG.activeSelf, editor.unit.activeSelf));
        }
    }

    [Fact]
    public void GizmoPassDrawsTheMarkerSphere()
    {
        GizmosSphere marker = Add<GizmosSphere>();
        marker.transform.position = new Vector3(1, 2, 0);
        marker.gameObject.SendMessage("OnDrawGizmos");
        // Gizmos.drawn must hold exactly one sphere, yellow, at the marker's position, with radius
        // 0.5.
        Assert.Equal((Color.yellow, new Vector3(1, 2, 0), 0.5f), Assert.Single(Gizmos.drawn));
    }
}
