/*
 * Runs the game flow around GameCtrl and a GameLevel built by Level(): results through
 * EventResult, replays through a registered scene, gifts per level, the win jump, the store link
 * and hats. Host.Frame is called once after building, so the components' first frame has run
 * before their methods are used. GameCtrl.Instance holds the game state, the result and the
 * current unit, and the tests read it after the delays the win path takes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : SceneTest
{
    [Fact]
    public void WinJumpsTheUnitOntoTheTargetAndEndsTheGameWon()
    {
        GameLevel level = Level();
        EventResult result = level.gameObject.AddComponent<EventResult>();
        Host.Frame();
        // Win then Lose: the state is GameOver at once, but GameResult stays false until the win
        // lands about 1 s later, and the later Lose is ignored. The win plays the clip named Hei.
        result.Win();
        result.Lose();
        Assert.Equal(EGameState.GameOver, GameCtrl.Instance.gameState);
        Assert.False(GameCtrl.Instance.GameResult);
        Assert.Equal("Hei", Object.FindObjectOfType<AudioSource>().clip.name);
        Host.Run(1f);
        Assert.True(GameCtrl.Instance.GameResult);
        Animator animator = GameCtrl.Instance.curUnitAnimation.GetComponent<Animator>();
        Assert.True(animator.GetBool("gameover"));
        Assert.Equal(1f, animator.GetFloat("AttackID"));
        // After the win, the unit has gameover set and AttackID 1, and it stands at (5.25, 0.1,
        // 0), beside the target at (5, 0, 0).
        Near(new Vector3(5.25f, 0.1f, 0), GameCtrl.Instance.curUnitAnimation.transform.position);
    }

    [Fact]
    public void LoseEndsTheGameAtOnceAndOnlyTheFirstResultCounts()
    {
        GameLevel level = Level();
        EventResult result = level.gameObject.AddComponent<EventResult>();
        Host.Frame();
        // A loss ends the game at once; the Result(true) after it changes nothing, and the unit
        // never leaves the origin.
        result.Result(false);
        result.Result(true);
        Assert.Equal(EGameState.GameOver, GameCtrl.Instance.gameState);
        Host.Run(1f);
        Assert.False(GameCtrl.Instance.GameResult);
        Near(Vector3.zero, GameCtrl.Instance.curUnitAnimation.transform.position);
    }

    [Fact]
    public void ReplayLoadsTheLevelAnewAndHidesReplayTargetsFromTheirCount()
    {
        EventResult result = null;
        GameObject hint = null;
        // The builder runs on every load, so result and hint always refer to the newest copy of
        // the level.
        SceneManager.Register("Level", () =>
        {
            result = Level().gameObject.AddComponent<EventResult>();
            hint = new GameObject("Hint");
            ReplayInActive hider = Add<ReplayInActive>();
            hider.triggerReplayCount = 2;
            hider.targetObj = hint;
        });
        SceneManager.LoadScene("Level");
        Host.Frame();
        for (int replay = 1; replay <= 2; replay++)
        {
            GameObject unit = GameCtrl.Instance.curUnit;
            result.Lose();
            result.Replay();
            Host.Frame();
            // Unity's bool test on a destroyed object is false, so this checks that the old unit
            // is gone after the reload.
            Assert.False(unit);
            Assert.Equal(EGameState.Playing, GameCtrl.Instance.gameState);
            Assert.Equal(replay, GameCtrl.Instance.playPanel.replayCount);
            // The hint hides once replayCount reaches the triggerReplayCount of 2.
            Assert.Equal(replay < 2, hint.activeSelf);
        }
    }

    [Fact]
    public void AWinAfterTheGiftWasTakenShowsTheOtherObjectForThatLevel()
    {
        GameLevel level = Level(3);
        EventResult result = level.gameObject.AddComponent<EventResult>();
        Host.Frame();
        // Gift taken, then a win on level 3: the level-3 display shows otherObj, while level 4's
        // still shows its gift.
        level.gameObject.AddComponent<EventGetGift>().SetGetGift();
        result.Win();
        Host.Run(1f);
        IsShowGift three = Add<IsShowGift>(), four = Add<IsShowGift>();
        three.levelId = 3;
        four.levelId = 4;
        foreach (IsShowGift show in new[] { three, four })
        {
            show.giftObj = new GameObject("Gift");
            show.otherObj = new GameObject("Other");
        }
        Host.Frame();
        Assert.Equal((false, true), (three.giftObj.activeSelf, three.otherObj.activeSelf));
        Assert.Equal((true, false), (four.giftObj.activeSelf, four.otherObj.activeSelf));
    }

    [Fact]
    public void GiftIsRecordedOnlyForAWinWithTheGiftTaken()
    {
        Level(3);
        Host.Frame();
        GameCtrl ctrl = GameCtrl.Instance;
        // A loss with the gift and a win without it must both leave level 3's gift at 0.
        ctrl.GetGift = true;
        ctrl.GameOver(false);
        ctrl.GetGift = false;
        ctrl.GameOver(true);
        Assert.Equal(0, ctrl.GetLevelGift(3));
    }

    [Fact]
    public void SuccessAnimationJumpsSpinsAndComesDownOnTheTarget()
    {
        GameLevel level = Level();
        EventSuccessAnimation success = level.gameObject.AddComponent<EventSuccessAnimation>();
        Host.Frame();
        Transform unit = level.unit.transform;
        success.Jump();
        // At 0.1 s the unit is above y = 1.2; at 0.35 s it is mid spin, between 90 and 270
        // degrees; by 1.85 s it is upright on the target. eulerAngles.z lies in 0 to 360, so the
        // under-0.01 check rules out a near-360 angle.
        Host.Run(0.1f);
        Assert.True(unit.position.y > 1.2f, "arcs up: " + unit.position);
        Host.Run(0.25f);
        Assert.InRange(unit.rotation.eulerAngles.z, 90f, 270f);
        Host.Run(1.5f);
        Near(level.GetTargetPos(), unit.position);
        Assert.True(Math.Abs(unit.rotation.eulerAngles.z) < 0.01f);
    }

    [Fact]
    public void StorePageOfTheGameIsOpened()
    {
        Add<EventOpenCurGameOnMarket>().OpenCurGameOnMarket();
        // The opened URL must carry the app's identifier.
        Assert.Contains(Application.identifier, Application.openedURL);
    }

    [Fact]
    public void HatsAreGrantedShownAndTheHatDoorOpensAndCloses()
    {
        Add<TestTS2>();
        UnitHat hat = Add<UnitHat>();
        hat.hatSpriteRenderer = Add<SpriteRenderer>();
        Host.Frame();
        // Pressing P on TestTS2's second frame grants every hat, HaveHat0 to HaveHat17.
        Input.keysDown.Add(KeyCode.P);
        Host.Frame();
        for (int i = 0; i < 18; i++) Assert.Equal(1, PlayerPrefs.GetInt("HaveHat" + i));
        hat.UpdateHatSprite();
        Assert.Equal("0", hat.hatSpriteRenderer.sprite.name);

        UIHatBgDoor door = Add<UIHatBgDoor>();
        door.doorTsf = new GameObject("Door").transform;
        door.ResetDoor();
        int called = 0;
        float openedAt = -1f;
        // ShowAndHide plays OpenDoor. The callback runs once, within 1.05 s, with the door at y =
        // 0, and one second later the door is back at 90.
        door.ShowAndHide(() =>
        {
            called++;
            openedAt = door.doorTsf.rotation.eulerAngles.y;
        });
        Assert.Equal("OpenDoor", Object.FindObjectOfType<AudioSource>().clip.name);
        Host.Run(1.05f);
        Assert.Equal((1, 0f), (called, openedAt));
        Host.Run(1f);
        Assert.Equal(90f, door.doorTsf.rotation.eulerAngles.y, 2);
    }
}
