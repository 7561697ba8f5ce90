/*
 * Every rate seconds, shows or hides unitAudioObj to match SoundManager's SoundOpen.
 */
using UnityEngine;

public class UnitAudioCtrl : MonoBehaviour {
    public GameObject unitAudioObj;
    private float durTime = 0;
    public float rate = 2f;
   private void LateUpdate()
    {
        if (durTime < rate)
        {
            durTime += Time.deltaTime;
        }
        else
        {
            // Example with rate 2 and 0.5 s frames: durTime reaches 2.0 on frame 4, and the update
            // runs on frame 5.
            durTime = 0;
            UpdateAudio();
        }
    }
   private void UpdateAudio()
    {
        if(null == unitAudioObj)
        {
            return;
        }
        unitAudioObj.SetActive(SoundManager.Instance.SoundOpen);
    }
}
