using System.Diagnostics;
using System.Linq;
using Xunit;

/// <summary>
/// Runs the player, the game's start, with commands piped to its standard input, and the command
/// lists that bring it to a scene or play a level.
/// </summary>
static class Player
{
	public static readonly string[] Selection = { "wait 2", "click Play", "wait 0.1" };
	public static readonly string[] Level1 = [.. Selection, "click Level1", "wait 0.1"];
	public static readonly string[] Doors1 = { "enter TowHook Car1LeftDoor", "enter TowHook Car1RightDoor" };
	public static readonly string[] TowCar1 = [.. Doors1, "click Up", "wait 1.1", "stay Car1 Tow_Truck"];
	public static readonly string[] UnloadCar1 = { "enter CarParking Car1", "click Down", "wait 2.1", "stay CarParking Car1" };
	public static readonly string[] TowCar2 = { "enter TowHook Car2LeftDoor", "enter TowHook Car2RightDoor", "click Up", "wait 1.1", "stay Car2 Tow_Truck",
		"enter CarParking Car2", "click Down", "wait 2.1", "stay CarParking Car2" };
	public static readonly string[] Trailer = { "enter LifterFork Car1", "enter Car1 TrailerUper", "enter Car1 Trailer", "enter Car2 TrailerUper", "enter Car2 Trailer", "wait 0.1" };
	public static readonly string[] OffTrailer = { "enter LifterFork Car1", "enter CarParking Car1", "enter LifterFork Car2", "enter CarParking Car2" };

	/// <summary>What completes each of levels 1 to 5; levels 6 to 10 play as 1 to 5.</summary>
	public static string[] Play(int level)
	{
		switch ((level - 1) % 5 + 1)
		{
			case 1: return [.. TowCar1, .. UnloadCar1, .. TowCar2];
			case 3: return [.. TowCar1, .. UnloadCar1, .. TowCar2, .. Trailer];
			case 5: return OffTrailer;
			default: return [.. Trailer, "enter CarParking Truck"];
		}
	}

	/// <summary>Level 1 from the start, each level completed and Next clicked up to the given one.</summary>
	public static string[] Reach(int level)
	{
		return Level1.Concat(Enumerable.Range(1, level - 1).SelectMany(l => Play(l).Append("click Next").Append("wait 0.1"))).ToArray();
	}

	public static string Run(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using (Process process = Process.Start(start))
		{
			process.StandardInput.Write(string.Join("\n", commands) + "\n");
			process.StandardInput.Close();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			Assert.DoesNotContain("Error", output);
			Assert.DoesNotContain("  no ", output);
			return output;
		}
	}

	/// <summary>What a command printed: its first run, or by default its last.</summary>
	public static string Of(this string output, string command, bool first = false)
	{
		int start = first ? output.IndexOf("> " + command + "\n") : output.LastIndexOf("> " + command + "\n");
		Assert.True(start >= 0, "no command " + command);
		int end = output.IndexOf("\n> ", start + 1);
		return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
	}
}
