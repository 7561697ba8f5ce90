/*
 * Swings the door from 90 degrees about y to zero and back, one second each way, with a sound for
 * each swing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIHatBgDoor : MonoBehaviour {
	public Transform doorTsf;
	public void ResetDoor(){
		doorTsf.rotation = Quaternion.Euler(new Vector3(0,90,0));
	}
	public void ShowAndHide(Action callBack){
		SoundManager.Instance.PlayAudio("OpenDoor");
		// callBack runs as the closing swing starts, not after it ends.
		doorTsf.DORotate(Vector3.zero,1f).onComplete=()=>{
			SoundManager.Instance.PlayAudio("OpenDoor");
			doorTsf.DORotate(new Vector3(0,90,0),1f);
			if(null!=callBack)
			{
				callBack();
			}
		};
	}
}
