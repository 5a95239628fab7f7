/*
 * Replaces Unity's logging API with a global-namespace Debug class whose name takes precedence
 * over UnityEngine.Debug, because C# looks up types in enclosing namespaces before it looks in
 * using directives. Calls such as Debug.Log inside Revolt3 therefore land here. Two read-only
 * properties pass straight through to Unity. Every logging, assert and drawing method has an empty
 * body, so it has no effect whether or not its calls are kept.
 */
using System;
using System.Diagnostics;

public static class Debug
{
	#region UnityEngine.Debug.&lt;Properties&gt;

	/// <summary>
	/// Forwards to UnityEngine.Debug, so this value is real and not stubbed like the methods below.
	/// </summary>
	public static bool developerConsoleVisible
	{
		get
		{
			return UnityEngine.Debug.developerConsoleVisible;
		}
	}

	public static bool isDebugBuild
	{
		get
		{
			return UnityEngine.Debug.isDebugBuild;
		}
	}
	#endregion 
 
	#region UnityEngine.Debug.&lt;Methods&gt;
	
	/// <summary>
	/// Conditional("NO_DEBUG") keeps a call only where the NO_DEBUG symbol is defined at the call
	/// site. Otherwise the call is dropped together with its argument expressions. Even a kept call
	/// runs an empty body.
	/// </summary>
	[Conditional("NO_DEBUG")]
	public static void Assert(bool condition)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void Assert(bool condition, string message)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void Assert(bool condition, string message, params object[] args)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void Break()
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DebugBreak()
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void ClearDeveloperConsole()
	{
	}
	
	/// <summary>
	/// Because dropped calls skip argument evaluation, a caller's string building, as in
	/// IAB_Aos.Log, costs nothing unless NO_DEBUG is defined.
	/// </summary>
	[Conditional("NO_DEBUG")]
	public static void Log(object message)
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void Log(object message, UnityEngine.Object context)
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void LogFormat(string format, params object[] args)
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void LogFormat(UnityEngine.Object context, string format, params object[] args)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void LogError(object message)
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void LogError(object message, UnityEngine.Object context)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void LogErrorFormat(string format, params object[] args)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void LogErrorFormat(UnityEngine.Object context, string format, params object[] args)
	{
	}

	/// <summary>
	/// The exception is neither reported nor rethrown here, so callers that hand errors only to
	/// this method lose them silently.
	/// </summary>
	[Conditional("NO_DEBUG")]
	public static void LogException(Exception exception)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void LogException(Exception exception, UnityEngine.Object context)
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void LogWarning(object message)
	{
	}
	
	[Conditional("NO_DEBUG")]
	public static void LogWarning(object message, UnityEngine.Object context)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void LogWarningFormat(string format, params object[] args)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void LogWarningFormat(UnityEngine.Object context, string format, params object[] args)
	{
	}
	
	/// <summary>
	/// No line is drawn in the scene view by any DrawLine or DrawRay overload, whatever the color,
	/// duration or depthTest values.
	/// </summary>
	[Conditional("NO_DEBUG")]
	public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color, float duration)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color, float duration, bool depthTest)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawRay(UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color, float duration, bool depthTest)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawRay(UnityEngine.Vector3 start, UnityEngine.Vector3 dir)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawRay(UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color)
	{
	}

	[Conditional("NO_DEBUG")]
	public static void DrawRay(UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color, float duration)
	{
	}

	#endregion
}
