/// <summary>
/// Texture loaded from asset bundle
/// </summary>
public class UITextureFromAssetBundle : UITexture
{
	/// <summary>
	/// Must be set before spriteName, because the setter builds its load key from it.
	/// </summary>
	public string assetBundleName = string.Empty;

	public string spriteName
	{
		set
		{
			// An empty name hides the texture instead of loading anything.
			if (string.IsNullOrEmpty(value))
			{
				enabled = false;
			}
			else
			{
				UnityEngine.Texture loadedTexture = ResourceManager.instance.CreateObject<UnityEngine.Texture>(
					assetBundleName + "." + value, null, UnityEngine.Vector3.zero);

				// If the texture is not found, the widget is disabled rather than showing the old
				// texture.
				if (null == loadedTexture)
				{
					enabled = false;
					return;
				}
				enabled = true;
				shader = UnityEngine.Shader.Find("Unlit/Transparent Colored");
				mainTexture = loadedTexture;
			}
		}
	}

	void OnDestroy()
	{
		shader = null;
		mainTexture = null;
		material = null;
		NGUITools.Destroy(mDynamicMat);
		mDynamicMat = null;
	}
}
