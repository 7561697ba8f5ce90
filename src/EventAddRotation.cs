using DG.Tweening;
using UnityEngine;

public class EventAddRotation: MonoBehaviour {
    public Transform targetTsf;

    public void AddRotation(int angle) {
        // Adds the angle to the world Z rotation but tweens the local rotation, which differs when
        // the parent is rotated.
        targetTsf.DOLocalRotate(targetTsf.rotation.eulerAngles + new Vector3(0f, 0f, angle), 1f);
    }
}
