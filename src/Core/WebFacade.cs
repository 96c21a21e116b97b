using System;
using System.Web.Services.Protocols;

/// <summary>
/// Where the web services live. ServiceBaseUrl comes with the service status (its Url); each
/// proxy answers at ServiceBaseUrl + its class name + ".asmx".
/// </summary>
public class WebFacade
{
	public static string ServiceBaseUrl = SystemValue.server_url;

	/// <summary>
	/// The guild screens' name for the one Clan proxy.
	/// </summary>
	public class Clan : global::Clan
	{
	}

	public static string GetServiceUrl(Type proxyType)
	{
		return ServiceBaseUrl.TrimEnd('/') + "/" + proxyType.Name + ".asmx";
	}
}

/// <summary>
/// Makes the proxy T for one call, pointed at its service under WebFacade.ServiceBaseUrl.
/// The callers set its headers (EShdValue) before they call.
/// </summary>
public class WebServiceFacade<T> where T : SoapHttpClientProtocol, new()
{
	/// <summary>
	/// o_result of an answer: 0 is success, anything else is the server's error code.
	/// </summary>
	public enum eLogicalError
	{
		eSuccess = 0,
	}

	public T Service { get; private set; }

	public WebServiceFacade()
	{
		Service = new T();
		Service.Url = WebFacade.GetServiceUrl(typeof(T));
	}

	public CoroutineExention.Coroutine<TOutput> EncryptCallServiceEx<TOutput, TInput, TService>(CryptoFacade.serviceMethod<TOutput, TInput> method, CryptoFacade.encryptServiceMethod beginMethod, CryptoFacade.encryptServiceMethodEnd endMethod, TInput input)
		where TOutput : class, new()
		where TService : SoapHttpClientProtocol, new()
	{
		return CryptoFacade.EncryptCallServiceEx<TOutput, TInput, T>(this, method, beginMethod, endMethod, input);
	}
}
