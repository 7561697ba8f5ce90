using UnityEngine;
using DG.Tweening;


public class IsShowGift : MonoBehaviour {
	public int levelId;
	public GameObject giftObj;
	public GameObject otherObj;
	// Use this for initialization
	void Start () {
		if (null != giftObj) 
		{
			// A gift value of 0 shows the gift; any other value shows otherObj instead, so exactly
			// one of the pair is active.
			giftObj.SetActive(GameCtrl.Instance.GetLevelGift(levelId)==0);
		}
		if (null != otherObj) 
		{
			otherObj.SetActive(GameCtrl.Instance.GetLevelGift(levelId)!=0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
