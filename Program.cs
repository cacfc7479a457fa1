// Does the host's part: begins a Rat's episode, then steps it once a line of keys held.
using UnityEngine;

Rat rat = new();
rat.OnEpisodeBegin();
while (System.Console.ReadLine() is string line)
{
	Input.keys = line;
	System.Console.WriteLine(string.Join(" ", rat.Step(3)));
}
