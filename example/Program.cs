using System;
using System.Globalization;

// Builds scene 1 and plays the lines typed on standard input:
// "<script> <method> [int]" calls that method, then runs one frame; "wait <seconds>" runs frames.
Host.Load(1);
for (string line; !Host.ended && (line = Console.ReadLine()) != null;)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	if (words[0] == "wait")
		Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
	else
		Host.Call(words[0], words.Length > 1 ? words[1] : "", words.Length > 2 ? new object[] { int.Parse(words[2]) } : new object[0]);
}
if (!Host.ended)
	Console.WriteLine("end of input");
