/*
 * Level1 is played through Engine.Launch, Click, TapOn, Key, Wait and Frame. Its state is checked
 * through objects found by name or tag, label texts, animator bools and the lines returned by
 * Said. Some tests also set or read static state that lives outside the scene, namely Globals,
 * AudioListener.volume, AdmobAd.Instance and GoogleGPGS.Instance, to force an ad or to check sound
 * and achievements.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Level1, the game itself, played through taps, keys and button clicks.</summary>
public class Level1Tests : Play
{
    /// <summary>
    /// This is the Panel inside the copied dialog prefab; its Show bool tells whether the dialog is
    /// up.
    /// </summary>
    static Animator Dialog => Find("Panel").GetComponent<Animator>();

    [Fact]
    public void OpeningDialogStartsPlayWithBalloonsCloudsAndOneGiftAtATime()
    {
        Engine.Launch("Level1");
        Assert.Equal("The game ends after losing 50 balloons", TextOf("Panel"));
        // No balloon appears while the opening dialog is up, even after a second.
        Engine.Wait(1);
        Assert.Empty(Tagged("Globo"));
        Click("Positive_button");
        Assert.Contains("Sound: musica1", Said());
        Assert.False(Dialog.GetBool("Show"));
        Assert.Equal(3, Tagged("Globo").Length);
        // Across 1800 frames there are never more than three clouds or more than one gift, and
        // three clouds exist at the end.
        for (int frame = 0; frame < 60 * 30; frame++)
        {
            Engine.Frame();
            Assert.InRange(Tagged("Nube").Length, 0, 3);
            Assert.InRange(Tagged("Regalo").Length, 0, 1);
        }
        Assert.Equal(3, Tagged("Nube").Length);
    }

    [Fact]
    public void TappingABalloonScoresItsPointsAndDropsItsFigure()
    {
        Engine.Launch("Level1");
        Click("Positive_button");
        Engine.Wait(6);
        // The lowest z is nearest the camera at z -10, and Raycast picks the lowest z first, so
        // the tap hits this balloon.
        var balloon = Tagged("Globo").OrderBy(b => b.transform.position.z).First();
        var figure = balloon.transform.GetChild(0);
        int points = balloon.GetComponent<Globo>().punto;
        TapOn(balloon);
        Assert.False(balloon);
        Assert.Equal("Score: " + points, TextOf("Score"));
        Assert.Equal("Score: " + points, TextOf("Score_shadow"));
        // Popping the balloon detaches its figure, which then falls on its own.
        Assert.Null(figure.parent);
        Assert.NotNull(Find("Explosion(Clone)"));
        float y = figure.position.y;
        Engine.Wait(0.6f);
        Assert.True(figure.Find("Paraguas").gameObject.activeInHierarchy);
        Assert.True(figure.position.y < y);
        Assert.Contains("Sound: paraguas", Said());
        // Tapping the falling figure prints exactly one of the four sounds and nothing else.
        TapOn(figure.gameObject);
        Assert.Matches("^Sound: sonido[1-4]\n$", Said());
        Engine.Wait(0.5f);
        // 1.1 seconds after the tap, the explosion copy is gone, which fits the one-second
        // particle duration.
        Assert.Null(Find("Explosion(Clone)"));
    }

    [Fact]
    public void FiftyLostBalloonsEndTheGame()
    {
        Engine.Launch("Level1");
        Click("Positive_button");
        Engine.Wait(25);
        Assert.Equal(TextOf("Score_lost"), TextOf("Score_lost_shadow"));
        // By 25 seconds some balloons have been lost, and the shadow label mirrors the count.
        Assert.NotEqual("Lost: 0", TextOf("Score_lost"));
        while (int.Parse(TextOf("Score_lost").Split(' ')[1]) < 50) Engine.Frame();
        // One more frame after the lost count reaches 50 brings up the game-over dialog.
        Engine.Frame();
        Assert.Equal("Game over", TextOf("Panel"));
        var balloon = Tagged("Globo")[0].transform;
        float y = balloon.position.y;
        // Escape during game over neither moves the balloons nor replaces the dialog.
        Engine.Key(KeyCode.Escape);
        Assert.Equal(y, balloon.position.y);
        Assert.Equal("Game over", TextOf("Panel"));
        Click("Positive_button");
        Assert.Equal("Start_Screen", Application.loadedLevelName);
    }

    [Fact]
    public void EscapePausesBehindTheLeavePromptAndItsButtonLeaves()
    {
        Engine.Launch("Level1");
        // Escape while the opening dialog is up leaves that dialog in place.
        Engine.Key(KeyCode.Escape);
        Assert.Equal("The game ends after losing 50 balloons", TextOf("Panel"));
        Click("Positive_button");
        Engine.Wait(4);
        Engine.Key(KeyCode.Escape);
        Assert.Equal("Leave the game?", TextOf("Panel"));
        Assert.True(Dialog.GetBool("Show"));
        var balloon = Tagged("Globo").OrderByDescending(b => b.transform.position.y).First();
        float y = balloon.transform.position.y;
        // While the leave prompt is up, a tap does not pop the balloon, and the balloon does not
        // move.
        TapOn(balloon);
        Engine.Wait(1);
        Assert.True(balloon);
        Assert.Equal(y, balloon.transform.position.y);
        // A second Escape closes the prompt and play resumes, so the balloon rises again.
        Engine.Key(KeyCode.Escape);
        Assert.False(Dialog.GetBool("Show"));
        Engine.Wait(0.5f);
        Assert.True(balloon.transform.position.y > y);
        Engine.Key(KeyCode.Escape);
        Click("Positive_button");
        Assert.Equal("Start_Screen", Application.loadedLevelName);
        // After about 3.1 seconds on the Start_Screen, its first cloud is moving right.
        Engine.Wait(3.1f);
        float x = Tagged("Nube")[0].transform.position.x;
        Engine.Wait(1);
        Assert.True(Tagged("Nube")[0].transform.position.x > x);
    }

    [Fact]
    public void TappingAGiftAddsItsPointsAndDropsItsPointsText()
    {
        Engine.Launch("Level1");
        Click("Positive_button");
        Engine.Wait(0.5f);
        var gift = Assert.Single(Tagged("Regalo"));
        int points = gift.GetComponent<DestruirRegaloFuera>().puntoRegalo;
        Assert.InRange(points, 5, 30);
        var text = gift.transform.Find("Puntos");
        TapOn(gift);
        Assert.Equal("Score: " + points, TextOf("Score"));
        Assert.Null(text.parent);
        Assert.True(text.gameObject.activeInHierarchy);
        Assert.Equal("+" + points, text.GetComponent<TextMesh>().text);
        float y = text.position.y;
        Engine.Wait(1);
        // The points text falls 15 units in one second, compared to one decimal place.
        Assert.Equal(y - 15, text.position.y, 1);
        // After a further 60 seconds the points text object has been destroyed.
        Engine.Wait(60);
        Assert.False(text);
    }

    [Fact]
    public void EveryTwentyPointsALevelUpShowsItsPanelAndRaisesAchievements()
    {
        Engine.Launch("Level1");
        // The player logs in first, so achievement increments are logged instead of refused.
        GoogleGPGS.Instance().Login();
        Click("Positive_button");
        var panel = Find("Panel_level_up").GetComponent<Animator>();
        PopUntil(() => panel.GetBool("Show_new_level"));
        Assert.Equal("Level 2", TextOf("Level"));
        Assert.Equal("Level 2", TextOf("Level_shadow"));
        // A level up resets puntos_temp to 0.
        Assert.Equal(0, Globals.puntos_temp);
        Assert.Contains("GPGS: YOUR_ACHIEVEMENT_NEWBIE_ID incremented by 1 to 1", Said());
        Engine.Wait(0.7f);
        Assert.False(panel.GetBool("Show_new_level"));
    }

    [Fact]
    public void ADueAdPausesCountsDownShowsAndResumes()
    {
        PlayFromMenu();
        var notice = Find("Ad_advice").GetComponent<Text>();
        // Pushing the elapsed time past the interval makes an interstitial due.
        Globals.lapsed_time_intersticial = Globals.interval_intersticial + 1;
        PopUntil(() => Globals.pause);
        Assert.True(notice.enabled);
        // The notice counts down from 5, one step per second.
        Assert.EndsWith("moment... 5", notice.text);
        Engine.Wait(1);
        Assert.EndsWith("moment... 4", notice.text);
        // This call clears earlier output, so only the ad's lines are checked next.
        Said();
        // The loop allows up to 300 frames for the pause to end.
        for (int frame = 0; frame < 5 * 60 && Globals.pause; frame++) Engine.Frame();
        Assert.Contains("Ad: interstitial shown and closed", Said());
        Assert.False(Globals.pause);
        Assert.False(notice.enabled);
        Assert.Equal(0, Globals.lapsed_time_intersticial);
        Assert.Equal(5, Globals.count_ad);

        // With no interstitial loaded, the pause still ends after the countdown, and a different
        // line is printed.
        AdmobAd.Instance().interstitialLoaded = false;
        Globals.lapsed_time_intersticial = Globals.interval_intersticial + 1;
        PopUntil(() => Globals.pause);
        Engine.Wait(6);
        Assert.Contains("Ad: no interstitial to show", Said());
        Assert.False(Globals.pause);
    }

    [Fact]
    public void SoundButtonMutesEverythingAndKeepsTheChoice()
    {
        Engine.Launch("Level1");
        var image = Find("Button_sound").GetComponent<Image>();
        Assert.Equal("sound_on", image.overrideSprite.name);
        Click("Button_sound");
        // AudioSource prints only while AudioListener.volume is above 0, so volume 0 silences
        // every sound.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off", image.overrideSprite.name);
        Said();
        Click("Positive_button");
        Assert.DoesNotContain("Sound:", Said());
        Click("Button_sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("sound_on", image.overrideSprite.name);
        // The third click leaves sound off, and the new Start_Screen reflects it, so the choice
        // outlives the scene.
        Click("Button_sound");
        Engine.Launch("Start_Screen");
        Assert.Equal("Sound off", TextOf("Button_sound"));
    }
}
