// Stand-in for the chat socket client (WebSocketClient, over BestHTTP's WebSocket): a web socket through System.Net to the chat server named by the environment variable GAME_CHAT_URL (e.g. ws://127.0.0.1:PORT/chat; unset: no chat), messages handed to the listeners on the frame loop.
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public static class WebSocketClient
{
    public const string UrlVariable = "GAME_CHAT_URL";
    const int MaxRetry = 3;
    const int RetryDelayMs = 1000;

    public interface IListener
    {
        void OnMessage(string text);
    }

    public class Session
    {
        public string user_no;
        public string session_key;
    }

    static readonly List<IListener> listeners = new List<IListener>();
    static readonly Queue<string> inbox = new Queue<string>();
    static readonly object sync = new object();
    static Session session;
    static ClientWebSocket socket;
    static Task sending = Task.FromResult(0);
    static int retryCount;
    static bool closing;
    static Pump pump;

    public static void SetListener(IListener listener)
    {
        if (!listeners.Contains(listener))
            listeners.Add(listener);
    }

    public static void RemoveListener(IListener listener)
    {
        listeners.Remove(listener);
    }

    public static void SetSession(Session s)
    {
        session = s;
    }

    public static void Connect()
    {
        closing = false;
        string url = Environment.GetEnvironmentVariable(UrlVariable);
        if (string.IsNullOrEmpty(url))
        {
            Debug.Log(string.Format("[CHAT] no chat server set ({0})", UrlVariable));
            return;
        }
        if (pump == null)
        {
            GameObject go = new GameObject("WebSocketClient");
            UnityEngine.Object.DontDestroyOnLoad(go);
            pump = (Pump)go.AddComponent(typeof(Pump));
        }
        if (session != null)
            url += (url.Contains("?") ? "&" : "?") + "user_no=" + Uri.EscapeDataString(session.user_no ?? string.Empty)
                + "&session_key=" + Uri.EscapeDataString(session.session_key ?? string.Empty);
        Open(new Uri(url));
    }

    public static void Send(string text)
    {
        ClientWebSocket ws = socket;
        if (ws == null || ws.State != WebSocketState.Open)
        {
            Debug.LogWarning("[CHAT] not connected, message dropped");
            return;
        }
        ArraySegment<byte> bytes = new ArraySegment<byte>(Encoding.UTF8.GetBytes(text));
        lock (sync)
        {
            // One send at a time, in the order given.
            sending = sending.ContinueWith(_ => ws.SendAsync(bytes, WebSocketMessageType.Text, true, CancellationToken.None)).Unwrap();
        }
    }

    /// <summary>Closes the connection before the game resets; no reconnection follows.</summary>
    public static void ReadyToDestroy()
    {
        closing = true;
        ClientWebSocket ws = socket;
        socket = null;
        if (ws != null && ws.State == WebSocketState.Open)
            ws.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
    }

    /// <summary>Allows the reconnection attempts again, and connects if the connection is down.</summary>
    public static void ResetRetryCount()
    {
        retryCount = 0;
        if (!closing && (socket == null || socket.State != WebSocketState.Open))
            Connect();
    }

    static void Open(Uri uri)
    {
        ClientWebSocket ws = new ClientWebSocket();
        ClientWebSocket replaced = socket;
        socket = ws;
        // A connection made again (a listener made again connects again) replaces the one before, whose messages would come twice.
        if (replaced != null)
            replaced.Abort();
        Task.Run(async () =>
        {
            try
            {
                await ws.ConnectAsync(uri, CancellationToken.None);
                retryCount = 0;
                await Receive(ws);
            }
            catch (Exception e)
            {
                Debug.LogWarning(string.Format("[CHAT] connection to {0} failed: {1}", uri.GetLeftPart(UriPartial.Path), e.Message));
            }
            if (closing || socket != ws || retryCount >= MaxRetry)
                return;
            retryCount++;
            await Task.Delay(RetryDelayMs);
            if (!closing && socket == ws)
                Open(uri);
        });
    }

    static async Task Receive(ClientWebSocket ws)
    {
        byte[] buffer = new byte[8192];
        System.IO.MemoryStream message = new System.IO.MemoryStream();
        while (ws.State == WebSocketState.Open)
        {
            WebSocketReceiveResult r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
            if (r.MessageType == WebSocketMessageType.Close)
                return;
            message.Write(buffer, 0, r.Count);
            if (!r.EndOfMessage)
                continue;
            string text = Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length);
            message.SetLength(0);
            lock (inbox)
                inbox.Enqueue(text);
        }
    }

    /// <summary>Hands the messages received to the listeners, on the frame loop.</summary>
    class Pump : MonoBehaviour
    {
        void Update()
        {
            while (true)
            {
                string text;
                lock (inbox)
                {
                    if (inbox.Count == 0)
                        return;
                    text = inbox.Dequeue();
                }
                foreach (IListener l in listeners.ToArray())
                    l.OnMessage(text);
            }
        }
    }
}
