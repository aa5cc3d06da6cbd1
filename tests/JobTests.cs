// One short test a job of ../shared/JOBS.md, through the start's host code; the stand-in's scene and
// standard output are shared, so all tests stay in this one class and run one at a time.
using System;
using System.IO;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Each call points Console at a fresh writer and returns everything Main printed. That
    /// includes the engine's own lines, such as LoadLevel, which come out during a frame and so
    /// before its "after" line.
    /// </summary>
    static string Run(params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString();
    }

    [Fact]
    public void GameOverScreenOpens()
    {
        // Score 120, levelEat 3 and highScore 120, with no frames. Only Start runs: levelEat 3
        // picks animation s3, and high score 120 gets the 0.35 width, as 100 does in the theory
        // below.
        var output = Run("replay", "120", "3", "120");
        Assert.Contains("Play gameOver s3", output);
        Assert.Contains("music loop False", output);
        Assert.Contains("hiScore scale (0.35, 0.27, 1)", output);
    }

    [Fact]
    public void TryAgainLoadsTutorialAndShowsBanner()
    {
        // Tapping tryAgain at (100, 100) loads Tutorial and shows the banner within that frame,
        // and the carried Score object is gone by the end of it.
        var output = Run("replay", "5", "3", "5", "tryAgain");
        Assert.Contains("LoadLevel Tutorial\nShowBannerView\nafter tryAgain:", output);
        Assert.Contains("Score destroyed", output);
    }

    [Fact]
    public void TwitterTweetsNewHighscoreOrCheckItOut()
    {
        // Score 5 equal to highScore 5 tweets the new-highscore text, while highScore 9 above
        // score 5 tweets the other text. WebUtility encodes a space as +, a comma as %2C and an
        // apostrophe as %27.
        Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=Awesome%2C+my+new+highscore+is+5+in+Hungry+Bird", Run("replay", "5", "0", "5", "twitter"));
        Assert.Contains("?text=Check+Hungry+Bird+out%2C+it%27s+free+on+Google+Play!+My+highscore+is+9!", Run("replay", "5", "0", "9", "twitter"));
    }

    [Fact]
    public void FacebookSharesPictureOfLevelEatAndDescription()
    {
        // Score equal to highScore gives the new-highscore description, and score 4 under 5 gives
        // "Check this game out!". The picture name follows levelEat.
        var output = Run("replay", "5", "5", "5", "facebook");
        Assert.Contains("picture=http://game.example/image5.1.png&name=Hungry+Bird&description=I+got+a+new+highscore+of+5!", output);
        output = Run("replay", "4", "1", "5", "facebook");
        Assert.Contains("picture=http://game.example/image1.5.png&name=Hungry+Bird&description=Check+this+game+out!", output);
    }

    [Fact]
    public void BackKeyLoadsMainMenu()
    {
        // Escape presses the back key with no click.
        var output = Run("replay", "5", "3", "5", "Escape");
        Assert.Contains("LoadLevel Main Menu", output);
        Assert.Contains("Score destroyed", output);
    }

    [Fact]
    public void NewRecordScreenOpensOnNameInput()
    {
        // On the new-record screen, Start hides the three main buttons and leaves the name input
        // and its submit button shown.
        var output = Run("replayNewRecord", "50", "2", "50");
        Assert.Contains("Play gameOver s2", output);
        Assert.Contains("after Start: tryAgain hidden, twitter hidden, facebook hidden, inputName shown, submitButton shown, music loop False, hiScore scale (0.45, 0.27, 1)", output);
    }

    [Fact]
    public void SubmitShowsButtonsWhichDoNothingBefore()
    {
        // The first three taps come before the submit, so none of them opens a URL or loads a
        // level.
        var output = Run("replayNewRecord", "50", "2", "50", "tryAgain", "twitter", "facebook", "submitButton");
        Assert.DoesNotContain("OpenURL", output);
        Assert.DoesNotContain("LoadLevel", output);
        Assert.Contains("after submitButton: tryAgain shown, twitter shown, facebook shown", output);
    }

    [Fact]
    public void AfterSubmitTheButtonsWork()
    {
        // After the submit, the tweet carries a site link and the Facebook picture comes from the
        // other host, with levelEat 4 giving image4.png.
        var output = Run("replayNewRecord", "50", "4", "50", "submitButton", "twitter", "facebook", "tryAgain");
        Assert.Contains("?text=Awesome%2C+my+new+highscore+is+50+in+Hungry+Bird+http%3A%2F%2Fwww.game-site.example", output);
        Assert.Contains("picture=http://game-site.example/image4.png&name=Hungry+Bird&description=I+got+a+new+highscore+of+50!", output);
        Assert.Contains("LoadLevel Main Menu\nShowBannerView\nafter tryAgain:", output);
        Assert.Contains("Score destroyed", output);
    }

    [Fact]
    public void ScoreKeepCarriesTheScoreAndKeepsItWithNoSpawner()
    {
        // "tap" names no object, so the click hits nothing. Score still reports 7 and 6 after the
        // spawner was destroyed.
        Assert.Contains("after tap: tryAgain shown, twitter shown, facebook shown, music loop False, hiScore scale (0.45, 0.27, 1), Score 7 levelEat 6", Run("replay", "7", "6", "9", "tap"));
    }

    [Fact]
    public void TopScoreSkinSetsTheSkin()
    {
        // The skin is still default after Start and becomes customSkin only after a frame has run.
        var output = Run("replay", "7", "6", "9", "tap");
        Assert.Contains("Score 7 levelEat 6, skin default\n", output);
        Assert.EndsWith("skin customSkin\n", output);
    }

    [Fact]
    public void ToggleLightTapScales()
    {
        // One tap on ToggleLight takes the scaler from (1, 1, 1) to (4, 5, 8).
        Assert.Contains("after ToggleLight: ToggleLight shown, scaler scale (4, 5, 8)", Run("ToggleLight", "ToggleLight"));
    }

    [Fact]
    public void ShareCodeSharesTheFixedPost()
    {
        // The tap hits no collider, so this URL comes from share_code's own frame methods rather
        // than from a click.
        Assert.Contains("OpenURL http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fmetalgearsolid.com&picture=http%3A%2F%2Ficons.iconarchive.com%2Ficons%2Fneokratos%2Fmetal-gear-solid-4%2F256%2Fsnake-3-icon.png&name=Metal+Gear+Solid&caption=Snake+is+da+best&description=bestgameever&redirect_uri=https%3A%2F%2Fwww.facebook.com\n", Run("share_code", "tap"));
    }

    [Theory]
    [InlineData("replay", "0", "gameOver s1", "image1.png")]
    [InlineData("replay", "7", "gameOver s5.3", "image5.3.png")]
    [InlineData("replayNewRecord", "6", "gameOver s5.2", "image5.2.png")]
    public void LevelEatChoosesAnimationAndPicture(string script, string levelEat, string animation, string picture)
    {
        // On the replay screen there is no submitButton, so that frame is an empty click. Only the
        // facebook frame shares.
        var output = Run(script, "3", levelEat, "3", "submitButton", "facebook");
        Assert.Contains("Play " + animation + "\n", output);
        Assert.Contains("/" + picture + "&", output);
    }

    [Theory]
    [InlineData("replay")]
    [InlineData("replayNewRecord")]
    public void LevelEatOutsideZeroToSevenPlaysAndSharesNothing(string script)
    {
        // levelEat 8 plays no animation and opens no URL on either screen.
        var output = Run(script, "3", "8", "3", "submitButton", "facebook");
        Assert.DoesNotContain("Play ", output);
        Assert.DoesNotContain("OpenURL", output);
    }

    [Theory]
    [InlineData("replay", "99", "(0.45, 0.27, 1)")]
    [InlineData("replayNewRecord", "100", "(0.35, 0.27, 1)")]
    public void HiScoreTextSizeByHighScore(string script, string highScore, string scale)
    {
        // No frames run, so only the sizing done by Start is checked.
        Assert.Contains("hiScore scale " + scale, Run(script, "3", "1", highScore));
    }
}
