// Stand-in of Unity's engine: WWW, doing its HTTP through System.Net on a worker thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        readonly string m_url;
        readonly object m_lock = new object();
        volatile bool m_isDone;
        byte[] m_bytes = new byte[0];
        string m_error;
        Dictionary<string, string> m_headers = new Dictionary<string, string>();
        Texture2D m_texture;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, byte[] postData)
        {
            m_url = url;
            Thread worker = new Thread(() => Fetch(postData));
            worker.IsBackground = true;
            worker.Start();
        }

        void Fetch(byte[] postData)
        {
            byte[] bytes = new byte[0];
            string error = null;
            Dictionary<string, string> headers = new Dictionary<string, string>();
            try
            {
                WebRequest request = WebRequest.Create(m_url);
                if (postData != null)
                {
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    using (Stream body = request.GetRequestStream()) body.Write(postData, 0, postData.Length);
                }
                using (WebResponse response = request.GetResponse())
                {
                    foreach (string key in response.Headers.AllKeys) headers[key.ToUpperInvariant()] = response.Headers[key];
                    bytes = ReadAll(response.GetResponseStream());
                }
            }
            catch (WebException e)
            {
                HttpWebResponse r = e.Response as HttpWebResponse;
                error = r != null ? (int)r.StatusCode + " " + r.StatusDescription : e.Message;
                if (r != null) r.Close();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            lock (m_lock)
            {
                m_bytes = bytes;
                m_error = error;
                m_headers = headers;
            }
            m_isDone = true;
        }

        static byte[] ReadAll(Stream s)
        {
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        public string url { get { return m_url; } }
        public bool isDone { get { return m_isDone; } }
        /// <summary>
        /// Reads 0 until the download ends and then 1. Unity's progress rises through the values in
        /// between as data arrives.
        /// </summary>
        public float progress { get { return m_isDone ? 1f : 0f; } }
        public string error { get { lock (m_lock) return m_isDone ? m_error : null; } }
        public byte[] bytes { get { lock (m_lock) return m_isDone ? m_bytes : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public Dictionary<string, string> responseHeaders { get { lock (m_lock) return m_headers; } }

        public string text { get { return TextAsset.Decode(bytes); } }

        /// <summary>A texture of the downloaded image (its pixels are not decoded: drawing is a stand-in).</summary>
        public Texture2D texture
        {
            get
            {
                if (m_texture == null)
                {
                    m_texture = new Texture2D(2, 2);
                    m_texture.name = m_url;
                }
                return m_texture;
            }
        }

        /// <summary>
        /// Empty here, so the worker thread carries on with the request. Unity's Dispose aborts a
        /// download that is still running.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
    }
}
