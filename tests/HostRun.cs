// Runs the host program as a player would: a fresh process, commands on standard input, the
// printed lines back. Each test gets its own save folder.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class HostRun
{
	public static string NewSave()
	{
		string dir = Path.Combine(Path.GetTempPath(), "ojisan-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>Starts the host on the save folder, types the commands and returns what it printed.</summary>
	public static string Run(string save, params string[] commands)
	{
		var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" --seed 1 --data \"" + save + "\"")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		using (Process p = Process.Start(info))
		{
			p.StandardInput.Write(string.Join("\n", commands) + "\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
			p.WaitForExit();
			Assert.DoesNotContain("[exception]", output);
			return output;
		}
	}

	/// <summary>The scene-building part of a session: the game's data as it is on disk in save.</summary>
	public static void UseSave(string save)
	{
		UnityEngine.Application.persistentDataPath = save;
		DataManager.Reload();
	}
}
