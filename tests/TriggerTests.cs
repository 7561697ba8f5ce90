/*
 * Checks when the trigger components fire. Wire hooks a counter to each of a trigger's three
 * events. The tests then deliver contacts, clicks and time by sending the engine messages with
 * SendMessage and running Host frames, after a first Host.Frame that runs each trigger's first
 * frame before any message arrives. Name filters, side checks, enter counts, conditions combined
 * by AND, OR or NOT, delays, a fire cap with reset, a light sequence, and enable, disable and
 * timer delays are all asserted through these counts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TriggerTests : SceneTest
{
    [Fact]
    public void EnterAndExitTriggersFireForTheNamedObjectsOnly()
    {
        // An object named Unit counts with no name set; targetName2 adds Box.
        TriggerCollision enter = Add<TriggerCollision>();
        enter.targetName2 = "Box";
        TriggerCollisionExit exit = Add<TriggerCollisionExit>();
        Fired entered = Wire(enter), left = Wire(exit);
        Host.Frame();
        GameObject unit = new GameObject("Unit"), box = new GameObject("Box");
        Collider2D other = Add<Collider2D>("Other");
        enter.gameObject.SendMessage("OnTriggerEnter2D", unit.AddComponent<Collider2D>());
        enter.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = box });
        enter.gameObject.SendMessage("OnTriggerEnter2D", other);
        exit.gameObject.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = unit });
        exit.gameObject.SendMessage("OnTriggerExit2D", other);
        // Unit entering by trigger and Box by collision each fire all three events once (bool
        // true, void, and a null transform); Other fires none.
        Assert.Equal((2, 2, 2), (entered.Bool, entered.Void, entered.Transform));
        // The exit trigger fires for Unit leaving by collision, but not for Other.
        Assert.Equal(1, left.Void);
    }

    [Fact]
    public void SideTriggersFireOnlyForTheNamedObjectEnteringFromTheirSide()
    {
        TriggerCollisionLeft leftSide = Add<TriggerCollisionLeft>();
        TriggerCollisionRight rightSide = Add<TriggerCollisionRight>();
        Fired left = Wire(leftSide), right = Wire(rightSide);
        Host.Frame();
        Collider2D unit = Add<Collider2D>("Unit"), box = Add<Collider2D>("Box");
        // Both triggers sit at the origin. At x = -1 only the left one fires, and at x = 1 only
        // the right one; of the two entering colliders, just one is counted each time.
        foreach (float x in new[] { -1f, 1f })
        {
            unit.transform.position = box.transform.position = new Vector3(x, 0, 0);
            foreach (Collider2D entering in new[] { unit, box })
            {
                leftSide.gameObject.SendMessage("OnTriggerEnter2D", entering);
                rightSide.gameObject.SendMessage("OnTriggerEnter2D", entering);
            }
            Assert.Equal((1, x > 0 ? 1 : 0), (left.Void, right.Void));
        }
    }

    [Fact]
    public void CountTriggerFiresFromTheNeededEnterOn()
    {
        TriggerCollisionCount count = Add<TriggerCollisionCount>();
        count.needCount = 3;
        Fired fired = Wire(count);
        Host.Frame();
        Collider2D unit = Add<Collider2D>("Unit"), box = Add<Collider2D>("Box");
        List<int> fires = new List<int>();
        // Each round sends Box, then Unit, and Box is not counted. With needCount 3, Unit's third
        // entry, in round three, fires first, then each further entry fires, giving 0, 0, 1, 2. If
        // Box counted, the count would reach three in round two.
        for (int i = 0; i < 4; i++)
        {
            count.gameObject.SendMessage("OnTriggerEnter2D", box);
            count.gameObject.SendMessage("OnTriggerEnter2D", unit);
            fires.Add(fired.Void);
        }
        Assert.Equal(new[] { 0, 0, 1, 2 }, fires);
    }

    [Fact]
    public void ConditionsCombineByAndOrNot()
    {
        GameObject shown = new GameObject("Shown"), hidden = new GameObject("Hidden");
        hidden.SetActive(false);
        ConditionActive yes = Add<ConditionActive>();
        yes.targetObj = shown;
        ConditionInActive alsoYes = Add<ConditionInActive>();
        alsoYes.targetObj = hidden;
        ConditionInActive no = Add<ConditionInActive>();
        no.targetObj = shown;
        TriggerOnMouseDown trigger = Add<TriggerOnMouseDown>();
        Fired fired = Wire(trigger);
        Host.Frame();
        // AND needs every condition true and OR needs any one. NOT fires only when every condition
        // is false, so { no } fires and { no, yes } does not.
        var cases = new (EContitionType, BaseCondition[], bool)[]
        {
            (EContitionType.AND, new BaseCondition[] { yes, alsoYes }, true),
            (EContitionType.AND, new BaseCondition[] { yes, no }, false),
            (EContitionType.OR, new BaseCondition[] { no, alsoYes }, true),
            (EContitionType.OR, new BaseCondition[] { no }, false),
            (EContitionType.NOT, new BaseCondition[] { no }, true),
            (EContitionType.NOT, new BaseCondition[] { no, yes }, false),
        };
        foreach (var (type, conditions, fires) in cases)
        {
            trigger.conditionType = type;
            trigger.conditionList = new List<BaseCondition>(conditions);
            int before = fired.Void;
            trigger.gameObject.SendMessage("OnMouseDown");
            // Each case must fire exactly once or not at all.
            Assert.True(fires == (fired.Void == before + 1), type + " " + conditions.Length);
        }
    }

    [Fact]
    public void DelayPostponesTheFiresAndTheMaxCountCapsThemUntilReset()
    {
        TriggerOnMouseDown trigger = Add<TriggerOnMouseDown>();
        trigger.delay = 0.5f;
        trigger.triggerMaxCount = 2;
        Fired fired = Wire(trigger);
        Host.Frame();
        // Three clicks with a 0.5 s delay and a cap of 2: nothing by 0.4 s, two fires by 0.6 s,
        // and the third is dropped. ResetTrigger then lifts the cap for one more fire.
        for (int i = 0; i < 3; i++) trigger.gameObject.SendMessage("OnMouseDown");
        Host.Run(0.4f);
        Assert.Equal(0, fired.Void);
        Host.Run(0.2f);
        Assert.Equal(2, fired.Void);
        trigger.ResetTrigger();
        trigger.gameObject.SendMessage("OnMouseDown");
        Host.Run(0.6f);
        Assert.Equal(3, fired.Void);
    }

    [Fact]
    public void ClickTriggerFiresWhenItsObjectIsClicked()
    {
        TriggerOnMouseDown trigger = Add<TriggerOnMouseDown>();
        Fired fired = Wire(trigger);
        Host.Frame();
        trigger.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(1, fired.Void);
    }

    [Fact]
    public void TrafficLightLightsRedYellowGreenThenFires()
    {
        TriggerLight light = Add<TriggerLight>();
        light.redTime = light.yellowTime = light.greenTime = 1f;
        SpriteRenderer red = light.redSprite = Add<SpriteRenderer>();
        SpriteRenderer yellow = light.yellowSprite = Add<SpriteRenderer>();
        SpriteRenderer green = light.greenSprite = Add<SpriteRenderer>();
        Fired fired = Wire(light);
        Frames(2);
        // A lit lamp is full colour and an unlit one is half. Red lights first, yellow after 1 s,
        // then green after another second; the events fire only when green's time runs out.
        Assert.Equal((Color.red, new Color(0.5f, 0.5f, 0), new Color(0, 0.5f, 0)), (red.color, yellow.color, green.color));
        Host.Run(1.05f);
        Assert.Equal((new Color(0.5f, 0, 0), Color.yellow), (red.color, yellow.color));
        Host.Run(1f);
        Assert.Equal((new Color(0.5f, 0.5f, 0), Color.green), (yellow.color, green.color));
        Assert.Equal(0, fired.Void);
        Host.Run(1f);
        Assert.Equal(1, fired.Void);
    }

    [Fact]
    public void EnableDisableAndTimerTriggersFireAfterTheirDelay()
    {
        TriggerOnEnable onEnable = Add<TriggerOnEnable>();
        TriggerOnDisable onDisable = Add<TriggerOnDisable>();
        TriggerTimer timer = Add<TriggerTimer>();
        onEnable.delayTime = onDisable.delayTime = timer.delayTime = 0.5f;
        Fired enabled = Wire(onEnable), disabled = Wire(onDisable), timed = Wire(timer);
        // The 0.4 s and 0.2 s runs bracket each 0.5 s delay: the enable and timer triggers count
        // from the start, the disable trigger from SetActive(false).
        Host.Run(0.4f);
        Assert.Equal((0, 0, 0), (enabled.Void, disabled.Void, timed.Void));
        Host.Run(0.2f);
        Assert.Equal((1, 0, 1), (enabled.Void, disabled.Void, timed.Void));
        onDisable.gameObject.SetActive(false);
        Host.Run(0.4f);
        Assert.Equal(0, disabled.Void);
        Host.Run(0.2f);
        Assert.Equal(1, disabled.Void);
    }
}
