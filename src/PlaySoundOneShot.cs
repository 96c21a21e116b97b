/*
 * Works like PlaySound but plays audioInfoName as an AudioManager one-shot, needing no AudioSource
 * of its own; it plays at Start after delayedPlayTime when isPlayOnStart is set, or on any Play
 * call.
 */
using UnityEngine;
using System.Collections;

public class PlaySoundOneShot : MonoBehaviour
{
    public string audioInfoName;
    public float delayedPlayTime = 0.0f;
    public bool isPlayOnStart = true;
    
    void Start ()
    {
        if (string.IsNullOrEmpty(audioInfoName))
        {
            Debug.LogWarning("PlaySound-audioInfoName == null");
            return;
        }

        if (isPlayOnStart == false)
        {
            return;
        }

        StartCoroutine(Coroutine_DelayedPlaySound());
    }
    
    public void Play()
    {
        AudioManager.instance.PlayOneShot(2, audioInfoName, true);
    }
    
    IEnumerator Coroutine_DelayedPlaySound()
    {
        if (delayedPlayTime > 0.0f)
        {
            yield return new WaitForSeconds(delayedPlayTime);
        }

        Play();
    }
}
