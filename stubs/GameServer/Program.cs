// Stand-in of the game's servers: one console program on 127.0.0.1 (status JSON, SOAP services; the real-time and chat servers on the next ports).
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>The one default port; the client finds the server through GAME_SERVER_URL.</summary>
        public const int DefaultPort = 7069;

        public static int Main(string[] args)
        {
            int port = DefaultPort;
            var stateFiles = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--state")
                    stateFiles.Add(args[i + 1]);
            using (var server = new Server(port))
            {
                // Each --state file in turn, as if requests had stored it.
                foreach (string stateFile in stateFiles)
                    server.State.Load(File.ReadAllText(stateFile));
                server.Start();
                Console.WriteLine("GameServer listening on " + server.BaseUrl + " (" + server.OperationCount + " SOAP operations), match server on port " + server.MatchPort + ", chat on " + server.ChatUrl);
                var quit = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
                quit.WaitOne();
            }
            return 0;
        }
    }

    /// <summary>The HTTP side: JSON pages by path, SOAP by POST.</summary>
    public class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly SoapService soap;
        readonly WebPages pages;
        readonly MatchServer match;
        readonly ChatServer chat;
        public readonly string BaseUrl;
        /// <summary>What requests stored; a state file given with --state fills it first (an existing account).</summary>
        public readonly GameState State = new GameState();

        public Server(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            // The real-time server takes the next port; the SOAP answers name it (fields ip and port).
            match = new MatchServer(port + 1);
            State.Keep("ip", "127.0.0.1");
            State.Keep("port", port + 1);
            // The chat server takes the port after it; the client finds it through GAME_CHAT_URL.
            chat = new ChatServer(port + 2, State);
            soap = new SoapService(Assembly.Load("Assembly-CSharp"), State);
            pages = new WebPages(BaseUrl, State);
        }

        public int OperationCount { get { return soap.OperationCount; } }
        public int MatchPort { get { return match.Port; } }
        public string ChatUrl { get { return chat.Url; } }

        public void Start()
        {
            match.Start();
            chat.Start();
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            string answer;
            string type = "text/xml; charset=utf-8";
            try
            {
                if (ctx.Request.HttpMethod == "POST" && ctx.Request.Headers["SOAPAction"] != null)
                {
                    string body;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        body = r.ReadToEnd();
                    answer = soap.Handle(ctx.Request.Url.AbsolutePath, ctx.Request.Headers["SOAPAction"], body);
                }
                else
                {
                    answer = pages.Get(ctx.Request.Url.AbsolutePath);
                    type = "application/json; charset=utf-8";
                    Console.WriteLine("[http] GET " + ctx.Request.Url.AbsolutePath);
                }
                if (answer == null)
                    ctx.Response.StatusCode = 404;
            }
            catch (Exception e)
            {
                Console.WriteLine("[error] " + e.GetBaseException().Message);
                ctx.Response.StatusCode = 500;
                answer = e.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer ?? string.Empty);
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
            match.Dispose();
            chat.Dispose();
        }
    }
}
