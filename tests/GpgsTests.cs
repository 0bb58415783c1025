/*
 * The GPGS_Test scene is driven the way a player would drive it. Each OnGUI button is located in
 * Engine.Look's text and tapped at its centre, and the output is then compared with what Said
 * returns.
 */
using UnityEngine;

/// <summary>The GPGS_Test scene: its OnGUI buttons, tapped inside their rectangles, and LeaderBoard.ReportScore.</summary>
public class GpgsTests : Play
{
    /// <summary>Taps the centre of a GUI button, read off the screen as the player reads it.</summary>
    static void TapButton(string label)
    {
        var line = Engine.Look().Split('\n').Single(l => l.StartsWith($"GUI button \"{label}\""));
        // The last two words of the button's line are its centre x and y.
        var xy = line.Split(' ')[^2..].Select(float.Parse).ToArray();
        Engine.Tap(xy[0], xy[1]);
    }

    [Fact]
    public void ScreenButtonsReachTheGameServices()
    {
        Engine.Launch("GPGS_Test");
        TapButton("Send Reliable Message");
        // A message tap before login adds no output at all.
        Assert.Empty(Said());
        TapButton("Login");
        TapButton("Submit Score");
        TapButton("Show All Leaderboards");
        TapButton("Save Data to the Cloud");
        TapButton("Load Data from the Cloud");
        TapButton("Start QuickGame");
        TapButton("Send Unreliable Message");
        TapButton("Leave Room");
        TapButton("Broadcast Reliable Message");
        // No line follows "left room r1", so the broadcast tapped after leaving the room must
        // print nothing. The cloud load prints back the eight bytes just saved.
        Assert.Equal(string.Join("\n", "GPGS: signed in",
            "GPGS: score 100 submitted to your_leaderboard_id",
            "GPGS: showing leaderboards: your_leaderboard_id 100",
            "GPGS: saved 8 bytes to cloud slot 0",
            "GPGS: cloud slot 0: 1 2 3 4 5 6 7 8",
            "GPGS: quick game (1-1 opponents), room r1",
            "GPGS: unreliable message of 8 bytes to p_opponent in r1",
            "GPGS: left room r1", ""), Said());
        // In this scene, Escape makes the engine quit.
        Engine.Key(KeyCode.Escape);
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void ReportScoreReportsFiveHundredThroughSocial()
    {
        Engine.Launch("GPGS_Test");
        Click("Button_report_score");
        Assert.Equal("Social: reported 500 to YOUR_LEADERBOARD_ID, best 500\n", Said());
    }
}
