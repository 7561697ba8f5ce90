using UnityEngine;

/// <summary>
/// Sits on a level's root: when the level is built it hands itself and its unit to GameCtrl and starts
/// play, before any Start runs.
/// </summary>
public class GameLevel : MonoBehaviour {
	public int levelId;
	public Transform target;
	public GameObject unit;

	void Awake () {
		GameCtrl ctrl = GameCtrl.Instance;
		ctrl.curGameLevel = this;
		ctrl.curUnit = unit;
		ctrl.curUnitAnimation = unit.GetComponentInChildren<UnitAnimation>();
		ctrl.gameState = EGameState.Playing;
		ctrl.GameResult = false;
		ctrl.GetGift = false;
	}

	public Vector3 GetTargetPos()
	{
		return target.position;
	}
}
