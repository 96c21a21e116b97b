using UnityEngine;

/// <summary>
/// Loads an image from the web; poll isDone, then read error or texture.
/// </summary>
public class TextureFromUrl
{
	readonly WWW m_www;

	public TextureFromUrl(string i_url)
	{
		m_www = new WWW(i_url);
	}

	public bool isDone { get { return m_www.isDone; } }

	public string error { get { return m_www.error; } }

	public Texture2D texture { get { return m_www.texture; } }
}
