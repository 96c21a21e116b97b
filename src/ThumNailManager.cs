/*
 * Keeps one shared cache of textures keyed by their URL string, reached through a lazily created
 * singleton. Callers insert a texture once it is loaded, look it up with FindThumbNail or
 * FindThumbNailKey, and remove single entries or clear everything with Initialize. Every method
 * that takes a key ignores a null or empty one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThumNailManager
{
    private static ThumNailManager _instance = null;

    public static ThumNailManager instance
    {
        get
        {
            // The constructor stores itself in _instance, so the discarded new expression is what
            // fills the field. Any later construction replaces the shared instance.
            if (_instance == null)
            {
                new ThumNailManager();
            }

            return _instance;
        }
    }

    public ThumNailManager()
    {
        _instance = this;
    }

    // dictionary
    Dictionary<string, Texture> m_ThumbNailList = new Dictionary<string, Texture>();
    public Dictionary<string, Texture> ThumbNailList
    {
        get
        {
            return m_ThumbNailList;
        }
    }

    public void Initialize()
    {
        if (m_ThumbNailList.Count > 0)
        {
            m_ThumbNailList.Clear();
        }
    }


    public void InsertThumbNailList(string i_Url, Texture i_Texture)
    {
        if (string.IsNullOrEmpty(i_Url))
        {
            return;
        }

        // The first texture stored for a URL is kept. Inserting again under the same key leaves
        // the cached texture unchanged.
        if (m_ThumbNailList.ContainsKey(i_Url) == false)
        {
            m_ThumbNailList.Add(i_Url, i_Texture);
        }

    }

    public bool RemoveThumbNailList(string i_Url)
    {
        if (string.IsNullOrEmpty(i_Url))
        {
            return false;
        }

        if (m_ThumbNailList.ContainsKey(i_Url) == true)
        {
            m_ThumbNailList.Remove(i_Url);
            return true;
        }

        return false;
    }

    public Texture FindThumbNail(string i_Url)
    {
        if (string.IsNullOrEmpty(i_Url))
        {
            return null;
        }

        if (m_ThumbNailList.ContainsKey(i_Url) == true)
        {
            Texture result;
            m_ThumbNailList.TryGetValue(i_Url, out result);
            return result;
        }

        return null;
    }

    public bool FindThumbNailKey(string i_Url)
    {
        if (string.IsNullOrEmpty(i_Url))
        {
            return false;
        }

        return m_ThumbNailList.ContainsKey(i_Url);

    }
}
