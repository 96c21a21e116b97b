using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The encrypted call: a plain operation (for example Game.P_CHARACTER_EVOLUTION_CD) is sent
/// through the service's SP_CALL_RAW* pair as (raw bytes, operation name), and its answer comes
/// back the same way.
///
/// The session key is made by the client once it has the server's public key (PUB_KEY) and goes
/// with every request, sealed with that public key, so the server needs no state to read it:
///   request = session no (8 bytes, little endian) | sealed key length (2 bytes) | sealed key | message
///   answer  = message
///   message = IV (16 bytes) | AES-128-CBC of the UTF-8 XML of the i_*/o_* object (XmlSerializer)
/// The server reads a request with OpenRequest and answers with SealAnswer.
/// </summary>
public static class CryptoFacade
{
	public delegate TOutput serviceMethod<TOutput, TInput>(TInput input);
	public delegate IAsyncResult encryptServiceMethod(byte[] inputBinary, string methodName, AsyncCallback callback, object asyncState);
	public delegate byte[] encryptServiceMethodEnd(IAsyncResult asyncResult);

	const int KeySize = 16;
	const int IVSize = 16;

	/// <summary>
	/// The SOAP header every encrypted call carries (the callers set it as EShdValue).
	/// </summary>
	public static EShd _header = new EShd();

	/// <summary>
	/// Seed of the anti-cheat hash, renewed by the login and by PlatformService.
	/// </summary>
	public static string XcSeed = string.Empty;
	public static DateTime XcSeedUpdated = DateTime.MinValue;

	static byte[] sessionKey;
	static byte[] sealedSessionKey;
	static long sessionNo;

	/// <summary>
	/// The session number the login gave; 0 before it.
	/// </summary>
	public static long SessionNo { get { return sessionNo; } }

	/// <summary>
	/// Makes a new session key and seals it with the server's public key (RSA key XML).
	/// </summary>
	public static void InitializeCrypto(string publicKey)
	{
		byte[] key = new byte[KeySize];
		using (RandomNumberGenerator random = RandomNumberGenerator.Create())
		{
			random.GetBytes(key);
		}
		using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
		{
			rsa.FromXmlString(publicKey);
			sealedSessionKey = rsa.Encrypt(key, false);
		}
		sessionKey = key;
		sessionNo = 0;
		_header = new EShd();
	}

	/// <summary>
	/// Takes the session number the login gave; false when there is no session.
	/// </summary>
	public static bool InitializeSession(long i_sessionNo)
	{
		if (i_sessionNo <= 0 || sessionKey == null)
		{
			return false;
		}
		sessionNo = i_sessionNo;
		return true;
	}

	/// <summary>
	/// Sends input through the raw pair as the operation that method names, and gives its answer
	/// as Value once coroutine ends. A transport failure is retried as the registered
	/// WebServiceHelper says; when it still fails, ShowRequestFailed is called and Value stays null.
	/// </summary>
	public static CoroutineExention.Coroutine<TOutput> EncryptCallServiceEx<TOutput, TInput, TService>(WebServiceFacade<TService> facade, serviceMethod<TOutput, TInput> method, encryptServiceMethod beginMethod, encryptServiceMethodEnd endMethod, TInput input)
		where TOutput : class, new()
		where TService : SoapHttpClientProtocol, new()
	{
		CoroutineExention.Coroutine<TOutput> call = new CoroutineExention.Coroutine<TOutput>();
		call.coroutine = RootScript.StartRootCoroutine(Coroutine_EncryptCall(call, method.Method.Name, beginMethod, endMethod, input));
		return call;
	}

	static IEnumerator Coroutine_EncryptCall<TOutput, TInput>(CoroutineExention.Coroutine<TOutput> call, string methodName, encryptServiceMethod beginMethod, encryptServiceMethodEnd endMethod, TInput input)
		where TOutput : class, new()
	{
		if (sessionKey == null)
		{
			Debug.LogError(string.Format("{0} : crypto is not initialized", methodName));
			yield break;
		}
		byte[] request = SealRequest(input, sessionNo, sealedSessionKey, sessionKey);
		WebServiceHelper helper = RootScript.WebServiceHelper;

		for (int retry = 0; ; ++retry)
		{
			IAsyncResult ar = beginMethod(request, methodName, null, null);
			yield return RootScript.WaitWebService(ar);

			int failCode;
			try
			{
				call.Value = Deserialize<TOutput>(Decrypt(endMethod(ar), sessionKey));
				yield break;
			}
			catch (WebException e)
			{
				Debug.LogError(string.Format("{0} : {1}", methodName, e.Message));
				HttpWebResponse response = e.Response as HttpWebResponse;
				failCode = response != null ? (int)response.StatusCode : (int)e.Status;
			}
			catch (Exception e)
			{
				// A SOAP fault or an answer that does not open is not retried.
				Debug.LogError(string.Format("{0} : type [{1}] msg [{2}]", methodName, e.GetType(), e.Message));
				helper.ShowRequestFailed(-1);
				yield break;
			}

			if (helper.RetryCountOnDelay >= 0 && retry >= helper.RetryCountOnDelay)
			{
				helper.ShowRequestFailed(failCode);
				yield break;
			}
			yield return new WaitForSeconds(helper.DelayRetry);
		}
	}

	public static byte[] SealRequest(object input, long i_sessionNo, byte[] i_sealedKey, byte[] key)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(i_sessionNo);
			writer.Write((ushort)i_sealedKey.Length);
			writer.Write(i_sealedKey);
			writer.Write(Encrypt(Serialize(input), key));
			writer.Flush();
			return stream.ToArray();
		}
	}

	/// <summary>
	/// Server side: opens a request with the server's private key, giving its input object, the
	/// session key (to seal the answer with) and the session number.
	/// </summary>
	public static object OpenRequest(byte[] request, Type inputType, RSACryptoServiceProvider serverKey, out byte[] key, out long i_sessionNo)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(request)))
		{
			i_sessionNo = reader.ReadInt64();
			byte[] sealedKey = reader.ReadBytes(reader.ReadUInt16());
			key = serverKey.Decrypt(sealedKey, false);
			byte[] message = reader.ReadBytes(request.Length - 10 - sealedKey.Length);
			return Deserialize(Decrypt(message, key), inputType);
		}
	}

	/// <summary>
	/// Server side: the answer bytes of output for the session key OpenRequest gave.
	/// </summary>
	public static byte[] SealAnswer(object output, byte[] key)
	{
		return Encrypt(Serialize(output), key);
	}

	static byte[] Serialize(object message)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
			new XmlSerializer(message.GetType()).Serialize(writer, message);
			writer.Flush();
			return stream.ToArray();
		}
	}

	static T Deserialize<T>(byte[] xml)
	{
		return (T)Deserialize(xml, typeof(T));
	}

	static object Deserialize(byte[] xml, Type type)
	{
		using (MemoryStream stream = new MemoryStream(xml))
		{
			return new XmlSerializer(type).Deserialize(stream);
		}
	}

	static byte[] Encrypt(byte[] plain, byte[] key)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			aes.GenerateIV();
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
				byte[] message = new byte[IVSize + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, message, 0, IVSize);
				Buffer.BlockCopy(cipher, 0, message, IVSize, cipher.Length);
				return message;
			}
		}
	}

	static byte[] Decrypt(byte[] message, byte[] key)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			byte[] iv = new byte[IVSize];
			Buffer.BlockCopy(message, 0, iv, 0, IVSize);
			aes.IV = iv;
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				return decryptor.TransformFinalBlock(message, IVSize, message.Length - IVSize);
			}
		}
	}
}
