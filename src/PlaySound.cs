/*
 * Plays audioInfoName through AudioManager on this object's AudioSource, either at Start after
 * delayedPlayTime or whenever Play is called.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class PlaySound : MonoBehaviour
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
        AudioManager.instance.PlayFx(audioInfoName, GetComponent<AudioSource>(), 0);
    }
    
    IEnumerator Coroutine_DelayedPlaySound()
    {
        // With no delay the coroutine plays in the same frame as Start.
        if (delayedPlayTime > 0.0f)
        {
            yield return new WaitForSeconds(delayedPlayTime);
        }

        Play();
    }
}
