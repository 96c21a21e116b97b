/*
 * Exercises the SOAP proxies against a local HttpListener. One test makes a real call, then checks
 * the SOAPAction header and body the proxy sent and the fields it read back from a canned reply.
 * The other test only constructs proxies, so that each one's XML mapping gets built. The server
 * thread serves one request and stores what it saw in captured locals, and the test joins it
 * before asserting on them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class SoapProxyTests
{
    /// <summary>
    /// The reply's result element and namespaces must match the proxy's response mapping, or the
    /// output fields would read as defaults instead of 0, 1200 and 7.
    /// </summary>
    const string Answer =
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
        "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
        "<P_GAME_RECORD_RANK_RESET_UResponse xmlns=\"http://dev.gameservice.example:7069\">" +
        "<P_GAME_RECORD_RANK_RESET_UResult>" +
        "<o_result xmlns=\"http://dev.gameserver.example:7069\">0</o_result>" +
        "<o_arena_rank_point xmlns=\"http://dev.gameserver.example:7069\">1200</o_arena_rank_point>" +
        "<o_cur_rank_week xmlns=\"http://dev.gameserver.example:7069\">7</o_cur_rank_week>" +
        "</P_GAME_RECORD_RANK_RESET_UResult></P_GAME_RECORD_RANK_RESET_UResponse>" +
        "</soap:Body></soap:Envelope>";

    [Fact]
    public void GameProxyCallsListenerAndReadsAnswer()
    {
        // Binding to port 0 lets the OS pick a free port. The port is read back and released so
        // the HttpListener prefix can use it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        string action = null, request = null;
        Thread server = new Thread(() =>
        {
            // GetContext blocks until one request arrives, so this thread serves exactly one call
            // and ends.
            HttpListenerContext ctx = listener.GetContext();
            action = ctx.Request.Headers["SOAPAction"];
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream)) request = reader.ReadToEnd();
            byte[] body = Encoding.UTF8.GetBytes(Answer);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        });
        server.Start();
        try
        {
            Game game = new Game();
            game.Url = "http://127.0.0.1:" + port + "/Service/v25/Game.asmx";
            o_game_record_rank_reset_u output = game.P_GAME_RECORD_RANK_RESET_U(new i_game_record_rank_reset_u { i_user_no = 42 });
            // The join is bounded at 5000 ms so a stuck server thread cannot hang the test, and
            // action and request are read only after it.
            server.Join(5000);

            Assert.Equal("\"http://dev.gameservice.example:7069/P_GAME_RECORD_RANK_RESET_U\"", action);
            Assert.Contains(">42</i_user_no>", request);
            Assert.Equal(0, output.o_result);
            Assert.Equal(1200, output.o_arena_rank_point);
            Assert.Equal(7, output.o_cur_rank_week);
        }
        finally
        {
            // Stopping the listener in finally frees the port even when the call or an assertion
            // throws.
            listener.Stop();
        }
    }

    // Building a proxy reflects every operation's XML mapping; one bad message type or two
    // operations claiming one body element fail them all.
    [Theory]
    [InlineData(typeof(Clan))]
    [InlineData(typeof(Community))]
    public void ProxyMapsAllItsOperations(Type proxy)
    {
        Assert.NotNull(Activator.CreateInstance(proxy));
    }
}
