/*
 * Checks the scene effects of the Event components: position tweens, moves toward an object or the
 * unit, added rotation, placing and reparenting the unit, toggles for collider, body, colour and
 * active state, and audio. Each test builds its objects with Add, drives time with Host.Frame or
 * Host.Run, and reads back positions, flags or the AudioSource found in the scene. Where
 * components chain, such as a click trigger feeding EventSetPosition and EventSetParent, the test
 * wires the UnityEvent itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EventTests : SceneTest
{
    [Fact]
    public void TweenPositionGoesToTheEndAndBackLoopingAndOnCommand()
    {
        EventTweenPosition tween = Add<EventTweenPosition>();
        Transform box = (tween.targetObject = new GameObject("Box")).transform;
        tween.endPos = new Vector3(2, 0, 0);
        tween.forwardTime = tween.backwardTime = 1f;
        // With 1 s each way and endPos x = 2, every 0.25 s frame moves the box by 0.5. It reaches
        // 2 after four frames, is back at 0 after eight, then moves forward again, which gives the
        // expected list.
        tween.loop = tween.playOnStart = true;
        List<float> xs = new List<float>();
        for (int i = 0; i < 10; i++)
        {
            Host.Frame(0.25f);
            xs.Add(box.position.x);
        }
        Assert.Equal(new[] { 0.5f, 1f, 1.5f, 2f, 1.5f, 1f, 0.5f, 0f, 0.5f, 1f }, xs);
        // Holding P for the next frame is expected to put the box back at x = 0.
        Input.keysDown.Add(KeyCode.P);
        Host.Frame(0.25f);
        Assert.Equal(0f, box.position.x);

        EventTweenPosition door = Add<EventTweenPosition>();
        Transform panel = (door.targetObject = new GameObject("Panel")).transform;
        door.endPos = new Vector3(0, 2, 0);
        door.forwardTime = door.backwardTime = 0.5f;
        // Without a callback, PlayForward reaches endPos within 0.6 s of a 0.5 s tween, and
        // PlayBackward returns the panel to starPos, the position taken as the start.
        door.haveCallBack = false;
        door.PlayForward();
        Host.Run(0.6f);
        Near(door.endPos, panel.position);
        door.PlayBackward();
        Host.Run(0.6f);
        Near(door.starPos, panel.position);
    }

    [Fact]
    public void MoveToObjectOrUnitStopsOnStopAndRotationAddsItsAngle()
    {
        GameLevel level = Level();
        level.unit.transform.position = new Vector3(3, 1, 0);
        Host.Frame();
        EventMoveToGameObject toUnit = Add<EventMoveToGameObject>(), toObj = Add<EventMoveToGameObject>();
        toUnit.targetObj = new GameObject("Box");
        toUnit.moveToUnit = true;
        // toUnit heads for the unit plus the offset: (3, 1, 0) + (0, 1, 0) = (3, 2, 0).
        toUnit.offset = new Vector3(0, 1, 0);
        toObj.targetObj = new GameObject("Crate");
        Transform shelf = new GameObject("Shelf").transform;
        shelf.position = new Vector3(1, 1, 0);
        // The crate's parent sits at (1, 1, 0), so the move must end on the target in world space,
        // not in local space.
        toObj.targetObj.transform.SetParent(shelf);
        toObj.moveToObj = level.target.gameObject;
        toUnit.duringTime = toObj.duringTime = 1f;
        toUnit.Play();
        toObj.Play();
        // Two 0.25 s frames are half of the 1 s move, so Box is halfway from the origin to (3, 2,
        // 0), at (1.5, 1, 0). Stop keeps it there through the next second, while toObj runs on to
        // its end.
        Frames(2, 0.25f);
        toUnit.Stop();
        Host.Run(1f);
        Near(new Vector3(1.5f, 1f, 0), toUnit.targetObj.transform.position);
        Near(level.GetTargetPos(), toObj.targetObj.transform.position);

        EventAddRotation rotation = Add<EventAddRotation>();
        rotation.targetTsf = new GameObject("Wheel").transform;
        // AddRotation(90) must reach z = 90 within 1.1 s, checked to three decimals.
        rotation.AddRotation(90);
        Host.Run(1.1f);
        Assert.Equal(90f, rotation.targetTsf.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void UnitIsPlacedReparentedAndItsControlSwitched()
    {
        GameLevel level = Level();
        Transform unit = level.unit.transform;
        EventSetPosition setPosition = Add<EventSetPosition>();
        setPosition.TSF = new[] { new GameObject("A").transform, new GameObject("B").transform };
        setPosition.TSF[0].position = new Vector3(1, 0, 0);
        setPosition.TSF[1].position = new Vector3(2, 0, 0);
        EventSetParent setParent = Add<EventSetParent>();
        setParent.parentTsf = new GameObject("Cart").transform;
        EventSetUnitControl control = Add<EventSetUnitControl>();
        // mEnable false is expected to switch off the unit's UnitMovement and the current
        // UnitAnimation after the first frame; Movment(true) and Animation(true) turn them back
        // on.
        control.mEnable = false;
        TriggerOnMouseDown trigger = Add<TriggerOnMouseDown>();
        trigger.m_transformEvent = new TransformEvent();
        // Each click passes the unit to both listeners.
        trigger.m_transformEvent.AddListener(setPosition.SetPosition);
        trigger.m_transformEvent.AddListener(setParent.SetParent);
        Host.Frame();
        Assert.False(level.unit.GetComponent<UnitMovement>().enabled);
        Assert.False(GameCtrl.Instance.curUnitAnimation.enabled);
        control.Movment(true);
        control.Animation(true);
        Assert.True(level.unit.GetComponent<UnitMovement>().enabled && GameCtrl.Instance.curUnitAnimation.enabled);

        List<float> xs = new List<float>();
        for (int i = 0; i < 3; i++)
        {
            trigger.gameObject.SendMessage("OnMouseDown");
            xs.Add(unit.position.x);
        }
        // SetPosition cycles through TSF and wraps around: A at x = 1, B at x = 2, then A again.
        Assert.Equal(new[] { 1f, 2f, 1f }, xs);
        Assert.Same(setParent.parentTsf, unit.parent);
        Transform box = new GameObject("Box").transform;
        // Called with another transform, the cycle carries on from where the clicks left it, so
        // the box goes to B at x = 2 and is parented to the cart.
        setPosition.SetPosition(box);
        setParent.SetParent(box);
        Assert.Equal((2f, setParent.parentTsf), (box.position.x, box.parent));
    }

    [Fact]
    public void SwitchesSetColliderBodyColourAndActiveState()
    {
        EventSetCollider setCollider = Add<EventSetCollider>();
        setCollider.mCollider = Add<Collider>();
        setCollider.SetCollider(false);
        Assert.False(setCollider.mCollider.enabled);
        EventSetRigidbody setBody = Add<EventSetRigidbody>();
        setBody.rigidbody2D = Add<Rigidbody2D>();
        setBody.SetIsKinematic(true);
        Assert.True(setBody.rigidbody2D.isKinematic);
        // Without their target component set, both switches log which field is null.
        string log = Logged(() =>
        {
            Add<EventSetCollider>().SetCollider(true);
            Add<EventSetRigidbody>().SetIsKinematic(true);
        });
        Assert.Contains("mCollider is null", log);
        Assert.Contains("rigidbody2D is null", log);

        EventSetColor setColor = Add<EventSetColor>();
        setColor.targetColor = Color.green;
        setColor.targetSprte = Add<SpriteRenderer>();
        setColor.SetColor();
        Assert.Equal(Color.green, setColor.targetSprte.color);

        // SetActive(false) hides obj, and ContraryActive flips it back on.
        NewBehaviourScript show = Add<NewBehaviourScript>();
        show.obj = new GameObject("Shown");
        show.SetActive(false);
        Assert.False(show.obj.activeSelf);
        SetContraryActive flip = Add<SetContraryActive>();
        flip.targetObj = show.obj;
        flip.ContraryActive();
        Assert.True(show.obj.activeSelf);
    }

    [Fact]
    public void AudioEventsPlayTheNamedClipAndTheUnitsAudioFollowsTheSetting()
    {
        EventPlayAudio play = Add<EventPlayAudio>();
        play.audioName = "OpenDoor";
        List<string> played = new List<string>();
        AudioSource source = null;
        // Each call is read back from the AudioSource in the scene: the clip name, plus "loop"
        // when it loops. The third call plays a named clip in place of audioName.
        foreach (System.Action call in new System.Action[] { play.Play, play.PlayLoop, () => play.Play("Hei") })
        {
            call();
            source = Object.FindObjectOfType<AudioSource>();
            played.Add(source.clip.name + (source.loop ? " loop" : ""));
        }
        Assert.Equal(new[] { "OpenDoor", "OpenDoor loop", "Hei" }, played);
        Assert.True(source.isPlaying);

        UnitAudioCtrl unitAudio = Add<UnitAudioCtrl>();
        unitAudio.rate = 1f;
        unitAudio.unitAudioObj = new GameObject("UnitAudio");
        SoundManager.Instance.SoundOpen = false;
        // With rate 1 and sound off, the unit's audio object is still active at 0.9 s and hidden
        // by 1.1 s. Once sound is on again, it comes back within 1.1 s.
        Host.Run(0.9f);
        Assert.True(unitAudio.unitAudioObj.activeSelf);
        Host.Run(0.2f);
        Assert.False(unitAudio.unitAudioObj.activeSelf);
        SoundManager.Instance.SoundOpen = true;
        Host.Run(1.1f);
        Assert.True(unitAudio.unitAudioObj.activeSelf);
    }

    [Fact]
    public void SoundManagerPlaysNothingWhileOffOrForAnUnknownName()
    {
        // While SoundOpen is false, no AudioSource is made; an unknown name is logged and makes
        // none either.
        SoundManager.Instance.SoundOpen = false;
        SoundManager.Instance.PlayAudio("Hei");
        Assert.Null(Object.FindObjectOfType<AudioSource>());
        SoundManager.Instance.SoundOpen = true;
        Assert.Contains("Missing", Logged(() => SoundManager.Instance.PlayAudio("Missing", true)));
        Assert.Null(Object.FindObjectOfType<AudioSource>());
    }
}
