/*
 * Binds the patch screen to a Patcher: each LateUpdate copies its state texts and progress into
 * labels and a slider, and the start button forwards to it. Update rescales the GUI camera
 * whenever the screen size changes, using a reference size of Width by Height, and opens the main
 * title panel if it is not already open. The back command opens the game exit panel unless the
 * terms panel is open.
 */
using UnityEngine;

public class UIPanel_Patch : MonoBehaviour
{
    public Patcher patcher;
    public UILabel stateLabel;
	public UILabel loginStateLabel;
	public UISlider progressBar;
	public UILabel progressLabel;
    public UILabel fileSizeCountLabel;

	public Camera GUICamera;
	public float		Width = 1280;
	public float		Height = 720;

	float Ratio;
	float lastWidth;
	float lastHeight;
	/// <summary>
	/// Update does nothing until Start has set this.
	/// </summary>
	bool	bStarted;

    void Awake()
    {
        PanelRoot.Register<UIPanel_Patch>(this);

		Ratio = (float)Width / (float)Height;
    }

    void Start()
    {
        UndoRoot.RegisterExitCommand(showPatchGameExitPanel);

		bStarted = true;

		if(GameOption.muteChannel0)
			return;

        var audioSource = GetComponent<AudioSource>();
        if (audioSource != null)
            audioSource.Play();
    }

    void OnDestroy()
    {
        patcher = null;
        stateLabel = null;
		loginStateLabel = null;
		progressBar = null;
		progressLabel = null;
        fileSizeCountLabel = null;
    }

    void showPatchGameExitPanel()
    {
        if (PanelRoot.Contains<UIPanel_Terms>() == true)
            return;

        //Patch Quit
        PanelRoot.Show<UIPanel_GameExit>();
    }

	void Update()
	{
		if(false == bStarted)
			return;

		// lastWidth and lastHeight start at 0, so the first Update after Start runs the resize as
		// long as the screen has a size.
		if(lastWidth == Screen.width && lastHeight == Screen.height)
			return;

		Ratio = (float)Width / (float)Height;

		lastWidth = Screen.width;
		lastHeight = Screen.height;

		float ui_width = Screen.width;
		float ui_height = Screen.height;

		float ratio = (float)ui_width / (float)ui_height;

		// A screen narrower than the reference keeps the full width visible, e.g. 1024×768 gives
		// 1280·768/1024/720 ≈ 1.33. A wider one keeps the full height visible at size 1.
		if(ratio <= Ratio)
		{			
			GUICamera.orthographicSize = (Width * ui_height) / ui_width / Height;
		}
		else
		{
			GUICamera.orthographicSize = 1.0f;
		}

        if (false == PanelRoot.Contains<UIPanel_MainTitle>())
            PanelRoot.Show<UIPanel_MainTitle>();
	}
	
    void LateUpdate()
    {
        if (stateLabel.gameObject.activeSelf == true)
        {
            stateLabel.text = patcher.state;
        }

		if(null != loginStateLabel && loginStateLabel.gameObject.activeSelf == true)
        {
            loginStateLabel.text = patcher.loginState;
        }

		if ( progressBar.gameObject.activeSelf == true )
        {
			// Progress is a 0 to 1 fraction shown as a truncated percent, e.g. 0.456 gives "45%".
			int progress = (int)(patcher.progress * 100.0f);
			progressLabel.text = progress.ToString() + "%";
            fileSizeCountLabel.text = patcher.stringPatchProgress;

            progressBar.sliderValue = patcher.progress;	
        }
        else
        {
			// While the bar is hidden the percent text is cleared, but fileSizeCountLabel keeps
			// its last value.
			progressLabel.text = string.Empty;	
        }
    }

	void OnClick_Btn_Start()
	{
		patcher.OnStartGame();
	}
}
