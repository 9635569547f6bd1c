using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's commands, as a fresh run of the program would.
/// </summary>
static class Play
{
	static readonly StringBuilder log = new StringBuilder();
	static List<KeyValuePair<FieldInfo, object>> firstStatics;

	/// <summary>A fresh run (new prefs file unless one is given, script statics as at start); returns all output.</summary>
	public static string Run(params string[] commands) { return RunWith(null, commands); }

	public static string RunWith(string prefsPath, params string[] commands)
	{
		ResetStatics();
		// Without a feed of the test's own, the promotion request goes to a closed loopback port.
		if (Environment.GetEnvironmentVariable("http_proxy") == null)
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		log.Clear();
		Engine.Output = line => log.AppendLine(line);
		Player.Start(prefsPath ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs"));
		Go(commands);
		return log.ToString();
	}

	/// <summary>More commands in the same run; returns only their output.</summary>
	public static string Go(params string[] commands)
	{
		int start = log.Length;
		foreach (string command in commands)
			Player.Command(command);
		return log.ToString(start, log.Length - start);
	}

	/// <summary>The game's static fields go back to the values they had before the first run.</summary>
	static void ResetStatics()
	{
		if (firstStatics == null)
		{
			firstStatics = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type type in typeof(StartScript).Assembly.GetTypes())
				if (!type.ContainsGenericParameters)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!field.IsLiteral && !field.IsInitOnly)
							firstStatics.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
		}
		foreach (KeyValuePair<FieldInfo, object> entry in firstStatics)
			entry.Key.SetValue(null, entry.Value);
	}
}
