using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads one file at a time; the caller polls isDone, then reads error and bytes, or Saves a
/// patch file under the patch root.
/// </summary>
public class FileDownloader : MonoBehaviour
{
	WWW m_www = null;
	bool m_isDone = true;

	public bool isDone { get { return m_isDone; } }
	public float progress { get { return m_www == null ? 0f : m_www.progress; } }
	public string error { get { return m_www == null ? null : m_www.error; } }
	public byte[] bytes { get { return m_www == null ? null : m_www.bytes; } }

	public void DownloadFromUrl(string url)
	{
		m_isDone = false;
		StartCoroutine(Coroutine_Download(url));
	}

	/// <summary>
	/// A patch file lives at its FilePath under the CDN folder.
	/// </summary>
	public void DownloadFromUrl(string rootUrl, PatchInfo.Flyweight patchFile)
	{
		DownloadFromUrl(rootUrl + "/" + patchFile.FilePath);
	}

	IEnumerator Coroutine_Download(string url)
	{
		m_www = new WWW(url);
		while (m_www.isDone == false)
			yield return null;
		m_isDone = true;
	}

	public void Save(string patchTargetRoot, PatchInfo.Flyweight patchFile)
	{
		string path = Path.Combine(patchTargetRoot, patchFile.FilePath);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, bytes);
	}
}
