using UnityEngine;

/// <summary>
/// The panel shown while levels play; it counts the replays of the level.
/// </summary>
public class PlayPanel : MonoBehaviour {
	public int replayCount;
}
