/*
 * Runs one encrypted web call from start to end against a local HttpListener that plays the
 * server. A background thread reads the SOAP request, opens its inputBinary with the server's RSA
 * key and answers with a sealed result that carries error code 7. The client side starts the
 * engine and RootScript, registers a recording helper and runs the coroutine. The test waits until
 * the helper has received the error, then checks the method name, the user number, the result and
 * that the error object was passed through unchanged.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using UnityEngine;
using Xunit;

public class WebCallTests
{
    /// <summary>
    /// Records the output instead of handling it, so the test can wait for it and check it.
    /// </summary>
    class RecordingHelper : DefaultWebServiceHelper
    {
        public object handledError;

        public override void HandleLogicError<TOutput>(TOutput output)
        {
            handledError = output;
        }
    }

    [Fact]
    public void EncryptedCallIsWrappedAnsweredAndItsErrorHandled()
    {
        // The test owns both halves of the key pair: the server thread decrypts with it, and the
        // client gets only its public part.
        RSACryptoServiceProvider serverKey = new RSACryptoServiceProvider(1024);
        string baseUrl = "http://127.0.0.1:" + FreePort() + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(baseUrl);
        listener.Start();
        string seenMethod = null;
        long seenUser = 0;
        // The server side of SP_CALL_RAW_GAME: opens the raw request with CryptoFacade and answers
        // the operation's o_* class with an error code.
        Thread server = new Thread(() =>
        {
            HttpListenerContext ctx = listener.GetContext();
            XmlDocument request = new XmlDocument();
            request.Load(ctx.Request.InputStream);
            // The call element is the first child of the SOAP Body, and its namespace is used to
            // look up its methodName and inputBinary children.
            XmlElement call = (XmlElement)request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            seenMethod = call["methodName", call.NamespaceURI].InnerText;
            byte[] key;
            long session;
            // OpenRequest gives back the key that SealAnswer must use, so the reply can be read
            // with that request's key.
            i_character_evolution_cd input = (i_character_evolution_cd)CryptoFacade.OpenRequest(Convert.FromBase64String(call["inputBinary", call.NamespaceURI].InnerText), typeof(i_character_evolution_cd), serverKey, out key, out session);
            seenUser = input.i_user_no;
            byte[] answer = CryptoFacade.SealAnswer(new o_character_evolution_cd { o_result = 7 }, key);
            // The reply wraps the base64 answer in <Name>Response/<Name>Result, built from the
            // incoming element's local name and namespace.
            byte[] body = Encoding.UTF8.GetBytes(string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response></soap:Body></soap:Envelope>", call.LocalName, call.NamespaceURI, Convert.ToBase64String(answer)));
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        });
        // GetContext blocks, so a background thread cannot keep the process alive if no request
        // ever arrives.
        server.IsBackground = true;
        server.Start();
        try
        {
            EngineLoop.Reset();
            Application.LoadLevel("WebCallTest");
            EngineLoop.Step();
            new GameObject("RootScript").AddComponent<RootScript>();
            RecordingHelper helper = new RecordingHelper();
            RootScript.RegisterWebServiceHelper(helper);
            WebFacade.ServiceBaseUrl = baseUrl;
            // ToXmlString(false) exports only the public key.
            CryptoFacade.InitializeCrypto(serverKey.ToXmlString(false));

            o_character_evolution_cd output = null;
            RootScript.StartRootCoroutine(Coroutine_Evolution(o => output = o));
            // The helper field is set last in the chain, so once it is not null, output and the
            // server's seen* values have already been written.
            GameWorld.WaitFor(1000, () => helper.handledError != null);

            Assert.Equal("P_CHARACTER_EVOLUTION_CD", seenMethod);
            Assert.Equal(77L, seenUser);
            Assert.Equal(7, output.o_result);
            Assert.Same(output, helper.handledError);
        }
        finally
        {
            listener.Close();
        }
    }

    // The callers' form of an encrypted call (UIPanel_Evolution).
    static IEnumerator Coroutine_Evolution(Action<o_character_evolution_cd> done)
    {
        var webFacade = new WebServiceFacade<Game>();
        // The header value is copied before the call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;
        // The server receives P_CHARACTER_EVOLUTION_CD as methodName, while the raw Begin/End pair
        // carries the call.
        var call = CryptoFacade.EncryptCallServiceEx<o_character_evolution_cd, i_character_evolution_cd, Game>(webFacade
            , webFacade.Service.P_CHARACTER_EVOLUTION_CD
            , webFacade.Service.BeginSP_CALL_RAW_GAME
            , webFacade.Service.EndSP_CALL_RAW_GAME
            , new i_character_evolution_cd { i_user_no = 77 });
        yield return call.coroutine;
        // The output is reported before error handling, so the test can compare it with what the
        // helper receives.
        done(call.Value);
        // A nonzero o_result, 7 here, takes the logic-error path.
        if (call.Value.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(call.Value);
        }
    }

    static int FreePort()
    {
        // Port 0 makes the operating system pick a free port, which is then released for the
        // HttpListener to use.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
