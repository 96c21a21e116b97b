using UnityEngine;


[UIPanelPrefab("Prefabs/UI/FeverTime", "Anchor_Center")]
public class UIFeverTime : MonoBehaviour {
    /// <summary>
    /// delta limits the check to about once per second, while feverTime measures total time since
    /// the panel started.
    /// </summary>
    float delta;
    float feverTime;

    void Awake()
    {
        PanelRoot.Register(this);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        delta += Time.deltaTime;
        feverTime += Time.deltaTime;

        if (delta < 1f) return;

        delta = 0f;

        // Because the check runs only once per second, the panel hides at the first check after 3
        // seconds, at about 4 seconds.
        if (feverTime > 3f)
        {
            PanelRoot.Hide(this);
        }
	}
}
