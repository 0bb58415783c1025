// The start: loads a scene (Splash unless one is named) and plays the commands read from standard input.
using System.Globalization;
using UnityEngine;

Scenes.Register();
// An ArgumentException from Launch is taken to mean an unknown scene name, so the known names are
// printed and the program exits with code 1 before reading any command.
try { Engine.Launch(args.Length > 0 ? args[0] : "Splash"); }
catch (ArgumentException e) { Console.WriteLine(e.Message + "; the scenes are Splash, Start_Screen, Level1 and GPGS_Test"); return 1; }
// Reading stops at the end of input, or as soon as the engine reports that it is quitting, for
// example after Escape in GPGS_Test.
for (string line; !Engine.Quitting && (line = Console.ReadLine()) != null;)
{
    // Empty entries are dropped, so repeated spaces do not count as words, and a blank line yields
    // no words at all. It then reaches the null case and does nothing.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "wait": Engine.Wait(Number(words[1])); break;
            case "tap": Engine.Tap(Number(words[1]), Number(words[2])); break;
            case "key": Engine.Key(Enum.Parse<KeyCode>(words[1], true)); break;
            case "click": if (!Engine.Click(words[1])) Console.WriteLine("no active button named " + words[1]); break;
            case "look": Console.Write(Engine.Look()); break;
            case "quit": return 0;
            default: throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException or IndexOutOfRangeException or ArgumentException)
    {
        // A missing argument (IndexOutOfRange), a bad number (Format), an unknown key name from
        // Enum.Parse (Argument) or an unknown command all print this usage line, and reading
        // continues.
        Console.WriteLine("commands: wait SECONDS | tap X Y | key Escape|Menu | click NAME | look | quit");
    }
}

return 0;

// The invariant culture makes "0.5" parse the same on every machine, whatever its locale.
static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
