global using Xunit;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game as the example starts it: the example's scenes, the frame loop, a PlayerPrefs file of
/// its own, English unless a test asks otherwise, and what the run writes kept to be read.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Console.SetOut(output);
        Scenes.Register();
    }

    /// <summary>What the run wrote since the last call.</summary>
    protected string Said()
    {
        var said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string TextOf(string name) => Find(name).GetComponentInChildren<Text>().text;
    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    protected static void TapOn(GameObject g) => Engine.Tap(g.transform.position.x, g.transform.position.y);

    protected static void Click(string button) => Assert.True(Engine.Click(button), "no active button " + button);

    /// <summary>Taps balloons on screen, half a second apart, until done.</summary>
    protected static void PopUntil(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            var balloon = Tagged("Globo").FirstOrDefault(b => b.transform.position.y is > 50 and < 750);
            if (balloon != null) TapOn(balloon);
            Engine.Wait(0.5f);
        }
        Assert.True(done());
    }

    /// <summary>Level1 from the menu, with the opening dialog confirmed.</summary>
    protected static void PlayFromMenu()
    {
        Engine.Launch("Start_Screen");
        Click("Button_play");
        Click("Positive_button");
    }

    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        File.Delete(prefs);
    }
}
