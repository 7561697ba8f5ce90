/*
 * Event hook that sets the target sprite renderer's color to targetColor.
 */
using UnityEngine;
using DG.Tweening;

public class EventSetColor : MonoBehaviour {
	public Color targetColor;
	public SpriteRenderer targetSprte;
	public void SetColor()
	{
		targetSprte.color = targetColor;
	}
}
