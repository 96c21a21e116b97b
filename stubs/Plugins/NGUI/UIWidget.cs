// Stand-in of the NGUI plug-in: widgets (UIWidget, UILabel, UISprite, UITexture) and their UIFont/UIAtlas; they hold their values, drawing does nothing.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of everything drawn: colour, alpha, depth and the size (the local scale, as NGUI sizes widgets).
/// </summary>
public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mDepth = 0;
	protected Transform mTrans;
	protected GameObject mGo;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; color = c; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>Seen when enabled, active and not fully transparent.</summary>
	public bool isVisible
	{
		get { return enabled && gameObject.activeInHierarchy && mColor.a > 0.001f; }
	}

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }

	/// <summary>The size in local units before the local scale (one by one for sprites and textures).</summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>The material and texture it would be drawn with.</summary>
	public virtual Material material { get; set; }
	public virtual Texture mainTexture { get; set; }

	/// <summary>Asks the panel to redraw the widget; nothing is drawn here.</summary>
	public virtual void MarkAsChanged() { }

	/// <summary>Sets the size to the pixel size of its image; without image data it keeps its size.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		cachedTransform.localPosition = pos;
		MarkAsChanged();
	}
}

public class UIFont : MonoBehaviour
{
	[SerializeField] int mSize = 16;

	/// <summary>The height of a line in pixels.</summary>
	public int size { get { return mSize; } set { mSize = value; } }
}

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "Unity Bug";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}

	public List<Sprite> spriteList = new List<Sprite>();

	/// <summary>The sprite of that name, or null when the atlas has none.</summary>
	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in spriteList)
			if (s.name == name) return s;
		return null;
	}
}

public class UILabel : UIWidget
{
	[SerializeField] UIFont mFont;
	[SerializeField] string mText = "";
	[SerializeField] int mLineWidth = 0;
	public bool supportEncoding = true;

	public UIFont font
	{
		get { return mFont; }
		set { if (mFont != value) { mFont = value; MarkAsChanged(); } }
	}

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			if (mText != value) { mText = value; MarkAsChanged(); }
		}
	}

	/// <summary>Wrapping width in pixels; 0 for no wrapping.</summary>
	public int lineWidth
	{
		get { return mLineWidth; }
		set { if (mLineWidth != value) { mLineWidth = value; MarkAsChanged(); } }
	}

	/// <summary>
	/// The printed size of the text in units of the font size (the local scale): x is the widest
	/// line, y the number of lines. A character of a wide script (Hangul, CJK) counts one unit,
	/// any other half a unit; colour codes take no room.
	/// </summary>
	public override Vector2 relativeSize
	{
		get
		{
			string shown = supportEncoding ? NGUITools.StripSymbols(mText) : mText;
			float scale = cachedTransform.localScale.x;
			float wrap = (mLineWidth > 0 && scale > 0f) ? mLineWidth / scale : float.MaxValue;
			float widest = 0f, line = 0f;
			int lines = 1;
			foreach (char ch in shown)
			{
				if (ch == '\n') { widest = Mathf.Max(widest, line); line = 0f; ++lines; continue; }
				float w = ch >= 0x1100 ? 1f : 0.5f;
				if (line > 0f && line + w > wrap) { widest = Mathf.Max(widest, line); line = 0f; ++lines; }
				line += w;
			}
			widest = Mathf.Max(widest, line);
			return new Vector2(Mathf.Max(widest, 1f), lines);
		}
	}
}

public class UISprite : UIWidget
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } }
	}

	/// <summary>True when the atlas holds the sprite of that name.</summary>
	public bool isValid
	{
		get { return mAtlas != null && mAtlas.GetSprite(mSpriteName) != null; }
	}

	/// <summary>The filled part, from 0 to 1.</summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; MarkAsChanged(); } }
	}

	/// <summary>Sizes the sprite to its pixel rectangle in the atlas.</summary>
	public override void MakePixelPerfect()
	{
		UIAtlas.Sprite sp = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
		if (sp != null)
		{
			Vector3 scale = cachedTransform.localScale;
			scale.x = Mathf.RoundToInt(sp.outer.width);
			scale.y = Mathf.RoundToInt(sp.outer.height);
			cachedTransform.localScale = scale;
		}
		base.MakePixelPerfect();
	}
}

public class UITexture : UIWidget
{
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);
	[SerializeField] Shader mShader;
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	/// <summary>The material made for the shader and texture when none is given.</summary>
	protected Material mDynamicMat;

	public Rect uvRect
	{
		get { return mRect; }
		set { if (mRect != value) { mRect = value; MarkAsChanged(); } }
	}

	public Shader shader
	{
		get { return mMat != null ? mMat.shader : mShader; }
		set { if (mShader != value) { mShader = value; mDynamicMat = null; MarkAsChanged(); } }
	}

	public override Material material
	{
		get
		{
			if (mMat != null) return mMat;
			if (mDynamicMat == null && mShader != null)
			{
				mDynamicMat = new Material(mShader);
				mDynamicMat.mainTexture = mTexture;
			}
			return mDynamicMat;
		}
		set { if (mMat != value) { mMat = value; MarkAsChanged(); } }
	}

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mMat != null ? mMat.mainTexture : null); }
		set
		{
			mTexture = value;
			if (mDynamicMat != null) mDynamicMat.mainTexture = value;
			MarkAsChanged();
		}
	}
}
