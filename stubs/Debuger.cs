// Stand-in for the Debuger log plug-in that Example1 uses (no registry serves it), written from its
// callers: Log/LogWarning/LogError go to Unity's log while HiDebug logs are on; the text output
// appends every log line, Unity's Debug ones included, to a file; the screen output keeps them in a list.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Debuger
{
	static bool sHiDebugLogs, sOnText, sOnScreen;

	/// <summary>The text output's file, new for each run.</summary>
	public static string LogFilePath { get { return Path.Combine(Application.persistentDataPath, "Debuger.txt"); } }
	/// <summary>The lines that an on-screen panel shows.</summary>
	public static readonly List<string> screenLines = new List<string>();

	public static void EnableHiDebugLogs(bool enable) { sHiDebugLogs = enable; }

	public static void EnableOnText(bool enable)
	{
		if (enable && !sOnText)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(LogFilePath, string.Empty);
		}
		sOnText = enable;
		Listen();
	}

	public static void EnableOnScreen(bool enable)
	{
		sOnScreen = enable;
		Listen();
	}

	static void Listen()
	{
		Application.logMessageReceived -= OnLog;
		if (sOnText || sOnScreen)
			Application.logMessageReceived += OnLog;
	}

	static void OnLog(string condition, string stackTrace, LogType type)
	{
		string line = type + ": " + condition;
		if (sOnText)
			File.AppendAllText(LogFilePath, line + "\n");
		if (sOnScreen)
			screenLines.Add(line);
	}

	public static void Log(object message) { if (sHiDebugLogs) Debug.Log(message); }
	public static void LogWarning(object message) { if (sHiDebugLogs) Debug.LogWarning(message); }
	public static void LogError(object message) { if (sHiDebugLogs) Debug.LogError(message); }
}
