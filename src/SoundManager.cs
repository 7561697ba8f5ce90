/*
 * Plays a named clip from Resources/Audio. If sound is off or the clip is missing, it returns
 * before anything is made. Otherwise each play swaps the clip and loop flag on the one source,
 * which is made by the first play that gets that far.
 */
using UnityEngine;

/// <summary>
/// Plays the clips of Resources/Audio by name, on one AudioSource that survives level loads.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public bool SoundOpen = true;
    private AudioSource m_audioSource;

    public void PlayAudio(string name)
    {
        PlayAudio(name, false);
    }

    public void PlayAudio(string name, bool loop)
    {
        if (!SoundOpen)
        {
            return;
        }
        AudioClip clip = Resources.Load<AudioClip>("Audio/" + name);
        if (null == clip)
        {
            Debug.LogError("找不到音频 " + name);
            return;
        }
        // This is also true once that object is destroyed, so a new one is made.
        if (!m_audioSource)
        {
            GameObject audioObj = new GameObject("SoundManager");
            Object.DontDestroyOnLoad(audioObj);
            m_audioSource = audioObj.AddComponent<AudioSource>();
        }
        m_audioSource.clip = clip;
        m_audioSource.loop = loop;
        m_audioSource.Play();
    }
}
