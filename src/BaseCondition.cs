/*
 * Abstract condition whose IsSatisfy property runs the subclass check again on every read.
 */
using UnityEngine;

public abstract class BaseCondition : MonoBehaviour {
	private bool isSatisfy= false;

	public bool IsSatisfy{
		get{
			isSatisfy = VerifyCondition();
			return isSatisfy;
		}
	}

	public abstract bool VerifyCondition();
}
