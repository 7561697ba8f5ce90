/*
 * Event hook that activates or deactivates obj, and does nothing when obj is unset.
 */
using UnityEngine;
using DG.Tweening;

public class NewBehaviourScript : MonoBehaviour {
    public GameObject obj;
    public void SetActive(bool isActive) {
        if (null!=obj) {
            obj.SetActive(isActive);
        }
    }
}
