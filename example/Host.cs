/*
 * Turns lines from standard input into calls on an AtsPlugin and prints each sound slot that a
 * "time" frame changes. Values set by "panel" stay in one array across all later frames.
 */
#:project ../src/AtsProgram.csproj
// Stands in for the train simulator: reads commands from standard input and prints changed sounds.
using System;
using System.Linq;
using BlocklyAts;

var plugin = new AtsPlugin();
var panel = new int[256];
var sound = Enumerable.Repeat(-10000, 256).ToArray();
plugin.Program.Load();
plugin.Program.Initialize(0);
string? line;
while ((line = Console.ReadLine()) != null)
{
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Blank lines give null, and unknown words match no case, so both are ignored.
	switch (w.FirstOrDefault())
	{
		case "beacon":
			plugin.Program.SetBeacon(int.Parse(w[1]), int.Parse(w[2]), 0, 0);
			break;
		case "panel":
			panel[int.Parse(w[1])] = int.Parse(w[2]);
			break;
		case "init":
			plugin.Program.Initialize(0);
			break;
		case "time":
			var before = (int[])sound.Clone();
			plugin.Elapse(int.Parse(w[1]), panel, sound);
			for (var i = 0; i < sound.Length; i++)
			{
				if (sound[i] != before[i])
				{
					Console.WriteLine($"{w[1]} ms: sound {i} = {sound[i]}");
				}
			}
			break;
	}
}
plugin.Program.Unload();
