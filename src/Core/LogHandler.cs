using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Log callback of the game: errors, asserts and exceptions from any thread are appended with
/// their stack to log.txt under the persistent data path, where a report can pick them up.
/// </summary>
public class LogHandler
{
	static readonly object fileLock = new object();

	public static void handleLog(string logString, string stackTrace, LogType type)
	{
		if (type != LogType.Error && type != LogType.Exception && type != LogType.Assert)
		{
			return;
		}
		lock (fileLock)
		{
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "log.txt"), string.Format("{0:u} [{1}] {2}\n{3}\n", DateTime.Now, type, logString, stackTrace));
		}
	}
}
