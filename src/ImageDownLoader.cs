/*
 * Puts an image fetched from a URL onto an NGUI UITexture, using ThumNailManager as a per-URL
 * texture cache. Setting URL calls ShowTexture, which applies a cached texture at once or else
 * starts resetTexture. An empty URL shows baseTexture; otherwise Coroutine_Load downloads with WWW
 * and stores the finished request in completeWww. Update then applies that texture once, caches it
 * and sets bDone, and a download error shows baseTexture instead. Awake must run before URL is
 * set, because every path writes through m_Material and texture.
 */
using UnityEngine;
using System.Collections;

public class ImageDownLoader : MonoBehaviour
{
    [SerializeField]
	private Material predefinedMaterial;
    private string Texture_URL = string.Empty;
    [SerializeField]
	private Shader Shader;
    [SerializeField]
    private Texture baseTexture;
    private UITexture texture = null;
	private WWW completeWww = null;
	private bool bDone = false;
	private Material m_Material;

	public string URL
	{
		get
		{
			return Texture_URL;
		}
		set
		{
			Texture_URL = value;
            ShowTexture();
		}
	}
	
	void Awake()
	{
		if(Shader == null)
		{
			Shader = Shader.Find("Unlit/Transparent Colored");			
		}
		
		if(texture == null)
			texture = GetComponent<UITexture>();
		
		if(texture == null)
			texture = gameObject.AddComponent<UITexture>();
	
		// The material is a fresh instance, so changing its mainTexture affects only this
		// component.
		if(predefinedMaterial != null)
		{
			m_Material = new Material(predefinedMaterial);
		}
		else if(Shader != null)
		{
			m_Material = new Material(Shader);
		}
	}
	
	private Texture tt;
	
	public void ShowTexture()
	{
	    tt = ThumNailManager.instance.FindThumbNail(Texture_URL);
	    
	    if(tt != null)
	    {
	        // Cancels a download still in flight and drops a finished one, so an older request
	        // cannot later replace the cached texture.
	        StopAllCoroutines();
	        completeWww = null;
	        m_Material.mainTexture = tt;
	        
    	    texture.material = m_Material;
			texture.color = Color.white;
	        
    		if(texture.enabled == false)
    			texture.enabled = true;
		    
	        return;
	    }
    
	    // Both resets are needed: with bDone false and an old completeWww still set, Update would
	    // apply the previous download and cache it under the new URL.
	    bDone = false;
	    completeWww = null;

		StartCoroutine(resetTexture());
	}
	
	IEnumerator resetTexture()
	{		
		if(string.IsNullOrEmpty(Texture_URL))
		{
			bDone = true;

			m_Material.mainTexture = baseTexture;
			texture.material = m_Material;
			
			if(texture.enabled == false)
				texture.enabled = true;
			
			yield break;
		}
		
		StopAllCoroutines();
		StartCoroutine(Coroutine_Load());
	}
	
	bool isHttpURL ()
	{
		if(Texture_URL.Length <= "https://".Length)
			return false;
		else if(Texture_URL.Substring(0, "http://".Length).ToLower() == "http://")
			return true;
		else if(Texture_URL.Substring(0, "https://".Length).ToLower() == "https://")
			return true;
		
		return false;
	}
	
	IEnumerator Coroutine_Load ()
	{
		if(Shader == null)
		{
			m_Material.mainTexture = baseTexture;
			texture.material = m_Material;
			
			texture.enabled = true;
			
			yield break;
		}
		
		// The UITexture stays hidden while the request runs and is shown again on error, or by
		// Update on success.
		texture.enabled = false;
		
		WWW www = new WWW (Texture_URL);			

		yield return www;
	
		// Polls once per frame until the request finishes or reports an error.
		while (!www.isDone && string.IsNullOrEmpty(www.error))
		{
            yield return new WaitForEndOfFrame();
		}
		
		if(string.IsNullOrEmpty(www.error) == false)
		{
			m_Material.mainTexture = baseTexture;
			texture.material = m_Material;
			
			texture.enabled = true;
			
			yield break;
		}
		
	    completeWww = www;
	}
	
	void Update()
	{	    
		// 텍스쳐가없으면
		if(null == completeWww)
			return;
		// 에러가없으면
		if(false == string.IsNullOrEmpty(completeWww.error))
			return;
		// 다운로드완료됬으면
		if(false == completeWww.isDone)
			return;
        // 이미다운로드되서 텍스쳐를세팅했으면
        if (bDone)
            return;
		
		Texture2D downloaded = completeWww.texture;
		// Caching under the URL lets the next ShowTexture with the same URL skip the download.
		ThumNailManager.instance.InsertThumbNailList(Texture_URL, downloaded);
		
		m_Material.mainTexture = downloaded;
		texture.material = m_Material;
		
		texture.color = Color.white;
		
		texture.enabled = true;
		texture.uvRect = new Rect(0, 0, 1, 1);
		
		bDone = true;
	}
}
