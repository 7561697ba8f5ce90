/*
 * Celebration on the current unit. It jumps 0.2 s to one unit above the level's target, spins one
 * full turn in 0.3 s, then moves onto the target over 1 s. Each stage starts from the previous
 * stage's OnComplete.
 */
using UnityEngine;
using DG.Tweening;

public class EventSuccessAnimation : MonoBehaviour {
	private Vector3 targetPos;
	private Transform unitTsf;
	private Vector3 jump = new Vector3(0,1,0);
	private float jumpTime = 0.2f;
	private float downTime = 1f;
	private float rotTime = 0.3f;
	/// <summary>
	/// Reads the target on every Jump call, so it follows the current level.
	/// </summary>
	private void Init()
	{
		targetPos = GameCtrl.Instance.curGameLevel.GetTargetPos();
		unitTsf = GameCtrl.Instance.curUnit.transform; 
	}
	public void  Jump()
	{
		Init();
		unitTsf.DOJump(targetPos + jump, 1f, 1, jumpTime).OnComplete(Rot);
	}
	
	private void  Rot()
	{
		unitTsf.DORotate(new Vector3(0, 0, 360), rotTime, RotateMode.FastBeyond360).OnComplete(Down);
	}
	
	private void  Down()
	{
		unitTsf.DOMove(targetPos,downTime);
	}
}
