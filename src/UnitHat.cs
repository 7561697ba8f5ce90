/*
 * When called, sets the hat renderer to GameCtrl's current hat sprite.
 */
using UnityEngine;

public class UnitHat : MonoBehaviour {
    public SpriteRenderer hatSpriteRenderer;
    public void UpdateHatSprite()
    {
        hatSpriteRenderer.sprite = GameCtrl.Instance.GetCurHatSprite();
    }
}
