// Stand-in of the game's SOAP web services: answers every operation of the project's proxies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace GameServer
{
    /// <summary>
    /// Finds the operations in the proxy classes of the game's assembly (by their service, the
    /// proxy's name that the URL ends in as Name.asmx, and SOAP action: one action stands in
    /// several services), reads a request into the operation's parameter types and answers its
    /// return type with result 0, filled from what earlier requests stored.
    /// </summary>
    public class SoapService
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string NewMemberHeroes = "{\"character_info_list\": [{\"char_no\": 1, \"char_index\": 1001, \"char_level\": 1}],"
            + " \"char_party\": [{\"char_no\": 1, \"group_no\": 0, \"slot_no\": 0}], \"p_boards\": [{\"game_type\": \"M\", \"p_coin\": 100}]}";

        class Operation
        {
            public string Name;
            public string Namespace;
            public MethodInfo Method;
            public bool Bare;
        }

        readonly Dictionary<string, Operation> operations = new Dictionary<string, Operation>();
        readonly Dictionary<string, Operation> byName = new Dictionary<string, Operation>();
        readonly GameState state;
        readonly RSACryptoServiceProvider serverKey = new RSACryptoServiceProvider(1024);
        readonly MethodInfo openRequest, sealAnswer;

        public SoapService(Assembly gameAssembly, GameState state)
        {
            this.state = state;
            Type crypto = gameAssembly.GetType("CryptoFacade");
            if (crypto != null)
            {
                openRequest = crypto.GetMethod("OpenRequest");
                sealAnswer = crypto.GetMethod("SealAnswer");
            }
            foreach (Type proxy in SafeTypes(gameAssembly).Where(t => typeof(SoapHttpClientProtocol).IsAssignableFrom(t)))
            {
                foreach (MethodInfo m in proxy.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var attr = m.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false).Cast<SoapDocumentMethodAttribute>().FirstOrDefault();
                    if (attr == null || attr.Action == null)
                        continue;
                    var op = new Operation { Name = m.Name, Namespace = attr.RequestNamespace, Method = m, Bare = attr.ParameterStyle == SoapParameterStyle.Bare };
                    operations[proxy.Name + " " + attr.Action] = op;
                    byName[proxy.Name + "." + m.Name] = op;
                }
            }
        }

        public int OperationCount { get { return operations.Count; } }

        static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        /// <summary>Answers one SOAP request to the service at path; returns the response envelope, or throws for an unknown action.</summary>
        public string Handle(string path, string soapAction, string body)
        {
            string service = Path.GetFileNameWithoutExtension(path ?? string.Empty);
            var doc = new XmlDocument();
            doc.LoadXml(body);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", SoapNs);
            XmlElement call = (XmlElement)doc.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            Operation op;
            string action = (soapAction ?? string.Empty).Trim('"');
            if (!operations.TryGetValue(service + " " + action, out op) && !byName.TryGetValue(service + "." + call.LocalName, out op))
                throw new InvalidOperationException("unknown operation " + action + " " + call.LocalName);

            ParameterInfo[] ps = op.Method.GetParameters();
            var args = new object[ps.Length];
            // A bare operation's parameters stand directly in the body, a wrapped one's in its call element.
            XmlNode parameters = op.Bare ? call.ParentNode : call;
            for (int i = 0; i < ps.Length; i++)
            {
                XmlElement el = parameters.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == ps[i].Name);
                if (el != null)
                    args[i] = Read(ps[i].ParameterType, ps[i].Name, op.Namespace, el);
            }
            object result = Answer(service, op.Name, ps, args, op.Method.ReturnType);
            Console.WriteLine("[soap] " + op.Method.DeclaringType.Name + "." + op.Name);
            return Envelope(op, result);
        }

        object Answer(string service, string name, ParameterInfo[] parameters, object[] args, Type returnType)
        {
            if (name.StartsWith("SP_CALL_RAW", StringComparison.Ordinal) && args.Length == 2)
                return RawCall(service, (byte[])args[0], (string)args[1]);
            if (name == "PUB_KEY")
                lock (serverKey)
                    return serverKey.ToXmlString(false);
            // A plain request naming its user (i_user_no) is that user's account's; another, the top level's.
            GameState account = null;
            for (int i = 0; i < args.Length && account == null; i++)
            {
                object userNo = parameters[i].Name == "i_user_no" ? args[i] : args[i] == null ? null : Field(args[i], "i_user_no");
                if (userNo is long)
                    account = state.OfUser((long)userNo);
            }
            account = account ?? state;
            foreach (object a in args)
                account.Store(a);
            if (returnType == typeof(void))
                return null;
            // What the state keeps for the operation with its one plain argument ("ReadShopTable Gold"),
            // else for the operation ("ReadTableSoulStoneHeroList"), answers it whole.
            object kept = null;
            if (args.Length == 1 && args[0] is IConvertible)
                kept = account.Get(name + " " + Convert.ToString(args[0], System.Globalization.CultureInfo.InvariantCulture), returnType);
            return kept ?? account.Get(name, returnType) ?? account.Answer(returnType);
        }

        /// <summary>
        /// The encrypted path: the plain operation named by methodName, its request and answer carried
        /// by CryptoFacade. The login (a request with no session yet) signs its user in and opens a
        /// session; a later request is its session's account's.
        /// </summary>
        byte[] RawCall(string service, byte[] input, string methodName)
        {
            Operation op;
            if (!byName.TryGetValue(service + "." + methodName, out op))
                throw new InvalidOperationException("unknown raw operation " + methodName);
            Type requestType = op.Method.GetParameters()[0].ParameterType;
            // CryptoFacade.OpenRequest(request, inputType, serverKey, out key, out sessionNo)
            object[] open = { input, requestType, serverKey, null, 0L };
            object request;
            // The server's key opens one request at a time (two Players log in at once).
            lock (serverKey)
                request = openRequest.Invoke(null, open);
            GameState account;
            if ((long)open[4] == 0)
            {
                account = state.SignIn(Convert.ToString(Field(request, "i_platform_user_id")));
                account.OpenSession();
            }
            else
                account = state.OfSession((long)open[4]);
            account.Store(request);
            // The member login of a new user (a nickname and no row yet) makes the member's row,
            // and the member starts with one hero leading the first party and its stamina.
            if (methodName == "P_MEMBER_LOGIN"
                && account.KeepNewRow("user_info", op.Method.ReturnType.GetProperty("o_user_info").PropertyType.GetElementType()))
                account.Load(NewMemberHeroes);
            // A request about another user (i_target_user_no) is answered with that user's account.
            object targetNo = Field(request, "i_target_user_no");
            GameState target = targetNo is long ? state.OfUser((long)targetNo) : null;
            object answer = account.Answer(op.Method.ReturnType, target, methodName);
            if (methodName.StartsWith("P_MAILBOX_", StringComparison.Ordinal) && methodName.EndsWith("_REWARD_D", StringComparison.Ordinal))
                Mails.Claim(account, (long)Field(request, "i_mail_no"));
            else if (methodName == "FTT_MAILBOX_COUPON_REWARD")
                Mails.Coupon(account, (string)Field(request, "coupon_num"), answer);
            else if (methodName == "P_CLAN_APPLICATION_SUBMIT_OR_JOIN")
                Clans.Apply(account, request, answer);
            else if (methodName == "P_CLAN_CREATE")
                Clans.Create(state, account, request, answer);
            else if (methodName.StartsWith("P_FRIEND_", StringComparison.Ordinal))
                Friends.Answer(state, account, methodName, request, answer);
            else if (methodName == "P_MAILBOX_UPDATE_NICKNAME_D")
                Mails.Claim(account, (long)Field(request, "i_mail_no"));
            else if (methodName == "P_CHARACTER_RUNE_C")
                Heroes.RuneIn(account, (int)Field(request, "i_rune_index"), answer);
            else if (methodName == "P_GAME_ROUND_END")
                TimeAttack.RoundEnd(account, state, (int)Field(request, "i_score"), (float)Field(request, "i_play_real_sec"), (string)Field(request, "i_pub_data"), answer);
            else if (Shop.Sells(methodName))
                answer = Shop.Buy(account, methodName, request, answer);
            else if (methodName == "P_GAME_ROUND_REWARD")
                Rewards.RoundReward(account, answer);
            Console.WriteLine("[soap] raw " + methodName);
            return (byte[])sealAnswer.Invoke(null, new object[] { answer, open[3] });
        }

        /// <summary>A request's field by name; null when it has none.</summary>
        static object Field(object request, string name)
        {
            PropertyInfo p = request.GetType().GetProperty(name);
            return p == null ? null : p.GetValue(request, null);
        }

        static object Read(Type type, string name, string ns, XmlElement el)
        {
            var ser = new XmlSerializer(type, new XmlRootAttribute(name) { Namespace = el.NamespaceURI });
            using (var r = new XmlNodeReader(el))
                return ser.Deserialize(r);
        }

        static string Envelope(Operation op, object result)
        {
            var sb = new StringBuilder();
            var settings = new XmlWriterSettings { OmitXmlDeclaration = false, Encoding = Encoding.UTF8 };
            using (var sw = new StringWriterUtf8(sb))
            using (var w = XmlWriter.Create(sw, settings))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                if (!op.Bare)
                    w.WriteStartElement(op.Name + "Response", op.Namespace);
                if (result != null)
                {
                    var ser = new XmlSerializer(result.GetType(), new XmlRootAttribute(op.Name + "Result") { Namespace = op.Namespace });
                    var none = new XmlSerializerNamespaces();
                    none.Add(string.Empty, op.Namespace);
                    ser.Serialize(w, result, none);
                }
                if (!op.Bare)
                    w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        class StringWriterUtf8 : StringWriter
        {
            public StringWriterUtf8(StringBuilder sb) : base(sb) { }
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
