/*
 * Drives the Splash and Start_Screen scenes through the Play base class: Engine.Launch loads a
 * scene, Engine.Wait advances time in seconds, Click and TextOf act on objects by name, and Said
 * returns the messages logged so far. Several tests launch Start_Screen more than once and expect
 * a choice made before the relaunch, such as the dismissed cookie notice, sign-in or mute, to
 * still hold afterwards.
 */
using System.Globalization;
using UnityEngine;

/// <summary>Splash and Start_Screen, from the start.</summary>
public class MenuTests : Play
{
    [Fact]
    public void SplashBalloonRisesIntoStartScreenWhoseButtonsCarryTheirTexts()
    {
        Engine.Launch("Splash");
        Engine.Wait(1);
        Assert.Equal("Splash", Application.loadedLevelName);
        // The third argument is the decimal precision, so any z that rounds to -8.0 passes.
        Assert.Equal(-8, Camera.main.transform.position.z, 1);
        // Five seconds in total have now passed since launch, and the splash must have handed over
        // by then.
        Engine.Wait(4);
        Assert.Equal("Start_Screen", Application.loadedLevelName);
        // Expected texts pair with the button names by position.
        Assert.Equal(new[] { "Play", "Disconnected", "Sound on", "Highscores", "Exit" },
            new[] { "Button_play", "Button_sign_in", "Button_sound", "Button_highscore", "Button_exit" }.Select(TextOf));
    }

    [Fact]
    public void TextsComeInTheSystemLanguage()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        Engine.Launch("Start_Screen");
        Assert.Equal("Jugar", TextOf("Button_play"));
        Assert.Equal("Política de privacidad", TextOf("Button_link_policy"));
        // A culture without Spanish texts expects the English ones, as shown for fr-FR below.
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Engine.Launch("Start_Screen");
        Assert.Equal("Play", TextOf("Button_play"));
    }

    [Fact]
    public void CookieNoticeShowsOnTheFirstRunOnly()
    {
        Engine.Launch("Start_Screen");
        Assert.StartsWith("This game uses cookies", TextOf("Text_dialog"));
        Click("Button_link_policy");
        Assert.Contains("OpenURL: http://www.google.com/policies/technologies/ads/", Said());
        Click("Button_Ok");
        Assert.Null(Find("Alert_dialog_cookie"));
        // Relaunching checks that dismissing the notice is remembered and not only hidden for this
        // run.
        Engine.Launch("Start_Screen");
        Assert.Null(Find("Alert_dialog_cookie"));
    }

    [Fact]
    public void PlayLoadsLevel1()
    {
        Engine.Launch("Start_Screen");
        Click("Button_play");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void SignInFollowsTheButtonAndComesBackOnTheNextLaunch()
    {
        Engine.Launch("Start_Screen");
        // Engine.Click returns a bool, and before sign-in the highscore button must yield false.
        Assert.False(Engine.Click("Button_highscore"));
        Click("Button_sign_in");
        Assert.Equal("Connected", TextOf("Button_sign_in"));
        Click("Button_highscore");
        Assert.Contains("GPGS: player's score on YOUR_LEADERBOARD_RANKING_POINTS_ID", Said());
        Engine.Key(KeyCode.Escape);
        Engine.Launch("Start_Screen");
        // A remembered sign-in makes the next launch authenticate by itself.
        Assert.Contains("Authenticating on ini...", Said());
        Click("Button_sign_in");
        Assert.Equal("Disconnected", TextOf("Button_sign_in"));
        Assert.False(GoogleGPGS.Instance().IsUserLoggedIn());
        Engine.Key(KeyCode.Escape);
        Engine.Launch("Start_Screen");
        // After signing out, the next launch must not authenticate.
        Assert.DoesNotContain("Authenticating on ini...", Said());
    }

    [Fact]
    public void SoundButtonMutesTheMusicAndLevel1StartsFromTheChoice()
    {
        Engine.Launch("Start_Screen");
        var music = Find("Music").GetComponent<AudioSource>();
        Click("Button_sound");
        Assert.Equal("Sound off", TextOf("Button_sound"));
        Assert.True(music.mute);
        Engine.Launch("Start_Screen");
        Assert.Equal("Sound off", TextOf("Button_sound"));
        Click("Button_sound");
        Assert.False(Find("Music").GetComponent<AudioSource>().mute);
        Engine.Launch("Start_Screen");
        Assert.Equal("Sound on", TextOf("Button_sound"));
        // This click mutes again, so Level1 should start with the listener volume at 0.
        Click("Button_sound");
        Click("Button_play");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void ExitSubmitsTheLastScoreSavesAndQuits()
    {
        Engine.Launch("Start_Screen");
        Click("Button_sign_in");
        // Exit must submit whatever score is held here, so the log names 37.
        Globals.puntos = 37;
        Click("Button_exit");
        Assert.True(Engine.Quitting);
        Assert.Contains("GPGS: score 37 submitted to YOUR_LEADERBOARD_RANKING_POINTS_ID", Said());
        Engine.Launch("Start_Screen");
        Assert.Contains("Authenticating on ini...", Said());
    }

    [Fact]
    public void ACloudDriftsInEveryThreeSeconds()
    {
        Engine.Launch("Start_Screen");
        Engine.Wait(3.1f);
        var cloud = Assert.Single(Tagged("Nube"));
        float x = cloud.transform.position.x;
        Engine.Wait(3);
        // The second cloud appears about 6.1 seconds after launch.
        Assert.Equal(2, Tagged("Nube").Length);
        // The first cloud moved 18 units in 3 seconds, 6 units a second, checked to one decimal.
        Assert.Equal(x + 18, cloud.transform.position.x, 1);
    }
}
