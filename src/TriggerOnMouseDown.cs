/*
 * Fires its trigger when the object's required 2D collider is clicked.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class TriggerOnMouseDown : TriggerBase
{
    private void OnMouseDown()
    {
        OnTrigger();
    }

}
