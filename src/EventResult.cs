/*
 * Ends the level once. Win plays a jump, a double spin and a drop on the unit's animation
 * transform, then calls GameOver(true). Lose calls GameOver(false) at once. Both first set
 * gameState to GameOver, so repeated Win or Lose calls return early while it stays GameOver.
 */
using UnityEngine;
using DG.Tweening;

public class EventResult : MonoBehaviour {

	private Vector3 targetPos;
	private Transform unitTsf;
	/// <summary>
	/// Offset above the target position that the jump aims for.
	/// </summary>
	private Vector3 jump = new Vector3(0,2,0);
	private Vector3 down =new Vector3(0.25f,0.1f,0);
	private float jumpTime = 0.2f;
	private float downTime = 0.1f;
	private float rotTime = 0.5f;
	public void Result(bool result)
	{
		if(result)
		{
            Win();
		}
		else
		{
            Lose();
		}
	}

	public void Win(){
        if (GameCtrl.Instance.gameState==EGameState.GameOver) {
            return;
        }
        Debug.LogError("you win");
        GameCtrl.Instance.gameState = EGameState.GameOver;
        Jump();
        SoundManager.Instance.PlayAudio("Hei");
    }

    public void Lose() {
        if (GameCtrl.Instance.gameState == EGameState.GameOver) {
            return;
        }
        Debug.LogError("you lose");
        GameCtrl.Instance.gameState = EGameState.GameOver;
        GameCtrl.Instance.GameOver(false);
    }

    public void Replay() {
        GameCtrl.Instance.ResetCurLevel();
    }

    private void Init() {
        // Sets the unit's x scale to -1, flipping it horizontally.
        GameCtrl.Instance.curUnit.transform.localScale= new Vector3(-1,1,1);
        targetPos = GameCtrl.Instance.curGameLevel.GetTargetPos();
        unitTsf = GameCtrl.Instance.curUnitAnimation.transform; 
    }

	public void  Jump()
	{
        Init();
        // Jump, Rot and Down chain through OnComplete. So GameOver(true) runs only after the 0.2 s
        // jump and the 0.5 s spin have finished.
        unitTsf.DOJump(targetPos + jump, 1f, 1, jumpTime).OnComplete(Rot);
	}
	private void  Rot()
	{
        // FastBeyond360 makes the 720 degree target spin two full turns rather than taking the
        // shortest route.
        unitTsf.DORotate(new Vector3(0, 0, 720), rotTime,RotateMode.FastBeyond360).OnComplete(Down);
	}
	private void  Down()
	{
		unitTsf.DOMove(targetPos+down,downTime);
		// GameOver is called straight away; the 0.1 s drop tween is not awaited.
		GameCtrl.Instance.GameOver(true);
	}
}
