/*
 * Event hooks that play a clip through SoundManager, using either the inspector name or a passed
 * one. PlayLoop passes true.
 */
using UnityEngine;

public class EventPlayAudio : MonoBehaviour {
	public string audioName;
	public void Play()
	{
		SoundManager.Instance.PlayAudio(audioName);
	}

	public void Play(string _audioName)
	{
		SoundManager.Instance.PlayAudio(_audioName);
	}
	public void PlayLoop()
	{
		SoundManager.Instance.PlayAudio(audioName,true);
	}
}
