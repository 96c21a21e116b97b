using System;
using System.Diagnostics;

namespace Swift.Infra
{
	/// <summary>
	/// A part of the network layer stepped once a frame.
	/// </summary>
	public interface IFacade
	{
		void Update();
	}

	/// <summary>
	/// Reports a protocol fault (an unknown or repeated packet code) to the log and goes on.
	/// </summary>
	public static class Trace
	{
		public static void Fail(string message)
		{
			UnityEngine.Debug.LogWarning("[Swift] " + message);
		}
	}
}

// Namespaces the network files name in `using` lines and take nothing from.
namespace Swift.Application { internal class NamespaceMarker { } }
namespace Swift.Application.Scene { internal class NamespaceMarker { } }
namespace Swift.Infra.Algorithm { internal class NamespaceMarker { } }
