/*
 * Spawns copies of spawnFx under this object. After a random start delay it instantiates one and
 * parents it here with spawnFx's local position, rotation and scale. It then waits a random loop
 * delay for the next copy, or removes itself if loop is off.
 */
using UnityEngine;

public class FxSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject spawnFx;

    [SerializeField]
    private float           startDelayMin;

    [SerializeField]
    private float           startDelayMax;

    [SerializeField]
    private bool            loop;

    [SerializeField]
    private float           loopDelayMin;

    [SerializeField]
    private float           loopDelayMax;

    private float           accTime = 0.0f;

    private Transform tr;
    private Transform spawnFxTr;

    void Awake()
    {
        if(null == spawnFx)
        {
            // Without a prefab the component removes itself, and the return skips caching
            // transforms that would not exist.
            Destroy(this);
            return;
        }

        tr = gameObject.transform;
        spawnFxTr = spawnFx.transform;
    }

	// Use this for initialization
	void Start ()
    {
        accTime = UnityEngine.Random.Range(startDelayMin, startDelayMax);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!gameObject.activeInHierarchy)
            return;

        if (null == spawnFx)
            return;

	    // Counts down; any time left below zero is dropped when the next delay is drawn.
	    accTime -= Time.deltaTime;
        if (accTime > 0.0f)
            return;

        GameObject copy = Instantiate(spawnFx) as GameObject;

        Transform copyTr = copy.gameObject.transform;
        copyTr.parent = tr;
        copyTr.localPosition = spawnFxTr.localPosition;
        copyTr.localEulerAngles = spawnFxTr.localEulerAngles;
        copyTr.localScale = spawnFxTr.transform.localScale;

        accTime = UnityEngine.Random.Range(loopDelayMin, loopDelayMax);
        if (!loop)
        {
            // Destroys only this component, so the spawned copies and this GameObject remain.
            Destroy(this);
        }
	}
}
