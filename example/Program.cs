// The host's part: builds the game's levels from the scripts and runs them on the stand-in engine.
// dotnet run --project example -- [level] [seconds]; each line of standard input is a frame, and
// the buttons Fire1 and Fire2 that it names are pressed on that frame.
using System;
using System.Globalization;
using UnityEngine;

string level = args.Length > 0 ? args[0] : "ci";
double seconds = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 10;
Levels.Register();
Engine.Load(level);
// A terminal gives no lines of its own, so the game then runs without presses.
bool input = Console.IsInputRedirected;
for (int frame = 0; frame < Math.Round(seconds / Engine.FrameTime); frame++)
{
    string line = input ? Console.ReadLine() : null;
    input = line != null;
    foreach (string button in new[] { "Fire1", "Fire2" })
    {
        if (line != null && line.Contains(button)) Engine.Press(button);
    }
    Engine.Frame();
}
foreach (var o in Engine.Objects) Console.WriteLine($"{o.name} at {o.transform.position}");
