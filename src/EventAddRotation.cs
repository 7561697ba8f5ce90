/*
 * Tweens the target over one second to its current rotation plus angle degrees around z.
 */
using DG.Tweening;
using UnityEngine;

public class EventAddRotation: MonoBehaviour {
    public Transform targetTsf;

    public void AddRotation(int angle) {
        targetTsf.DORotate(targetTsf.rotation.eulerAngles + new Vector3(0f, 0f, angle), 1f);
    }
}
