/*
 * Draws a sphere gizmo of the chosen color and radius at this object's position in the editor.
 */
using UnityEngine;
using DG.Tweening;

public class GizmosSphere : MonoBehaviour {
	public Color color=Color.yellow;
	public float size=0.5f;
	void OnDrawGizmos()
	{
		Gizmos.color = color;
		Gizmos.DrawSphere(transform.position, size);
	}
}
