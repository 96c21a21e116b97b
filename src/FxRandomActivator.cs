/*
 * Fires an effect at random intervals. Time accumulates each frame until it reaches a delay drawn
 * between timeMin and timeMax. It then plays the optional 2D sound, spawns a randomly chosen
 * FxList prefab as a child and draws a new delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class FxRandomActivator : MonoBehaviour
{
    private float activeTime = 1f;
	private float delaTime = 0;
	
    public float timeMin = 1f;
    public float timeMax = 3f;
    public string fxSound = string.Empty;
    public bool billBoard;
	
	public List<GameObject> FxList = new List<GameObject>();

	// Use this for initialization
	void Start ()
    {
        activeTime = Random.Range(timeMin, timeMax);
		delaTime = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
    	delaTime += Time.deltaTime;
		if (delaTime >= activeTime)
        {
			CreateRadomFX ();
            activeTime = Random.Range(timeMin, timeMax);
            delaTime = 0;
        }
	}
	
	void CreateRadomFX()
	{
        // The sound plays before the list check, so it still plays when FxList is empty.
        if (!string.IsNullOrEmpty(fxSound))
        {
            AudioManager.instance.PlayOneShot(AUDIO_TYPE.AUDIO_SOURCE_2D, fxSound, true);
        }

		if(FxList.Count == 0)
		{
			return;
		}
		
		int iListLength = FxList.Count;
		
		// The integer Range excludes the count, so the index always points inside the list.
		int iTargetIndex = Random.Range(0, iListLength);
		
		GameObject fxObject = Instantiate(FxList[iTargetIndex]) as GameObject;
		
		fxObject.transform.parent = transform;

        if (billBoard)
        {
            fxObject.transform.rotation = gameObject.transform.rotation;
        }
	}
}
