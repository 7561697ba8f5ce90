/*
 * InitPos holds a position and a rotation vector for each of a figure's head, body, two hands and
 * two legs.
 */
using UnityEngine;
[SerializeField]
public class InitPos
{
    public Vector3 headPos;
    public Vector3 headRot;
    public Vector3 bodyPos;
    public Vector3 bodyRot;
    public Vector3 leftHandPos;
    public Vector3 leftHandRot;
    public Vector3 rightHandPos;
    public Vector3 rightHandRot;
    public Vector3 leftLegPos;
    public Vector3 leftLegRot;
    public Vector3 rightLefPos;
    public Vector3 rightLegRot;
}
public class UnitV2Animation : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
