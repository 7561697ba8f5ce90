using UnityEngine;

/// <summary>
/// Base of the scripts that move a unit; disabling it stops the unit's movement.
/// </summary>
public abstract class BaseMovement : MonoBehaviour {
}
