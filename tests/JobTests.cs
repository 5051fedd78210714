/*
 * Plays each job through the example host. Each test writes a settings file with Player.Prefs and
 * runs a list of commands with Player.Run: waits, taps by name or by position, keys, holds, tilts,
 * hits and show. It then checks the printed text, split by Player.Screens into one entry per show
 * that ran, along with values that Player.Saved reads back from the file. The expected positions
 * and scores come from counting the waits, so changing a wait changes the numbers the test asks
 * for.
 */
using Xunit;

// One test a job of ../shared/jobs.md, played through the example host.
public class JobTests
{
    /// <summary>
    /// The first test expects the intro after 119 waits and the main scene after 122, so 125 waits
    /// leaves a small margin before the menu is used.
    /// </summary>
    const string ToMenu = "wait 125";

    [Fact]
    public void IntroLoadsTheMainSceneWhenTheLogoEnds()
    {
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0"), "show", "wait 119", "show", "wait 3", "show"));
        Assert.StartsWith("Intro", screens[0]);
        Assert.StartsWith("Intro", screens[1]);
        Assert.StartsWith("main", screens[2]);
    }

    [Fact]
    public void TutorialShowsFiveSlidesThenTheMenuAndComesBackFromIt()
    {
        string prefs = Player.Prefs();
        // Screens 0 and 1 come before and after the tap hint appears, and each of the six taps
        // adds one screen (2 to 7). The last show is screen 8, and tapping Tutorial gives screen
        // 9.
        List<string> commands = new List<string> { ToMenu, "wait 1", "show", "wait 185", "show" };
        for (int slide = 0; slide < 6; slide++)
        {
            commands.AddRange(new[] { "tap 10 10", "wait 1", "show", "wait 185" });
        }
        commands.AddRange(new[] { "show", "tap Tutorial", "wait 1", "show" });
        string[] screens = Player.Screens(Player.Run(prefs, commands.ToArray()));
        Assert.DoesNotContain("TapHint", screens[0]);
        Assert.Contains("TapHint \"Tap to continue\"", screens[1]);
        string[] slides = { "ingame", "ingame2", "options", "shop", "score" };
        for (int slide = 0; slide < 5; slide++)
        {
            // Line endings are made "\n" first so that "sprite ingame\n" cannot match the line
            // "sprite ingame2".
            Assert.Contains("sprite " + slides[slide] + "\n", screens[2 + slide].ReplaceLineEndings("\n"));
        }
        // The sixth tap ends the slides; screen 7, taken one wait after it, is not checked, while
        // screen 8, after the last 185 waits, must be the menu.
        Assert.StartsWith("main", screens[8]);
        Assert.Contains("Play [Play]", screens[8]);
        // Once the slides have run, ShowExplanation is stored as 0. Tapping Tutorial on the menu
        // still reopens the Explanation scene.
        Assert.Equal("0", Player.Saved(prefs, "ShowExplanation"));
        Assert.StartsWith("Explanation", screens[9]);
    }

    [Fact]
    public void SavedStateComesBackAtStart()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Highscore1=9", "Kevin=777", "ActiveItem=Gold", "SoundEnabled=0", "UseMovementControl=0");
        string[] screens = Player.Screens(Player.Run(prefs, ToMenu, "show", "tap Scores", "show", "tap ScoreMenu", "tap Options", "show"));
        Assert.Contains("KevinText \"777\"", screens[0]);
        // The test expects the stored ActiveItem Gold to come back as CurrentBall=3.
        Assert.Contains("CurrentBall=3", screens[0]);
        // With SoundEnabled=0 no music plays, so the screen ends with "music " and no track name.
        Assert.EndsWith("music ", screens[0].TrimEnd('\r', '\n'));
        Assert.Contains("Highscore1 \"1. 9\"", screens[1]);
        // The pressed look marks a setting that is off: both were saved as 0.
        Assert.Contains("Sound [Sound pressed]", screens[2]);
        Assert.Contains("MovementControl [MovementControl pressed]", screens[2]);
    }

    [Fact]
    public void ScreensShowTheirOwnElementsAndQuitEndsTheProgram()
    {
        string output = Player.Run(Player.Prefs("ShowExplanation=0"), ToMenu, "tap Shop", "show", "tap ShopMenu", "show", "tap Quit", "show");
        string[] screens = Player.Screens(output);
        // Three shows are asked for but only two print, because the run stops after the frame in
        // which Quit is tapped.
        Assert.Equal(2, screens.Length);
        Assert.Contains("ShopMenu [ShopMenu]", screens[0]);
        Assert.Contains("KevinText", screens[0]);
        Assert.DoesNotContain("Play [Play]", screens[0]);
        Assert.Contains("Play [Play]", screens[1]);
        Assert.DoesNotContain("ShopMenu", screens[1]);
    }

    [Fact]
    public void RunScrollsTheWallsAndScoresThePassedOnes()
    {
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0"), ToMenu, "tap Play", "show", "wait 600", "show"));
        Assert.Contains("AttentionText \"- Ready??? -\"", screens[0]);
        Assert.Contains("music GameMusic", screens[0]);
        Assert.Contains("object Wall1 at (0.00, 8.00, 0.00)", screens[0]);
        // 600 waits score 6 walls. Game moves from 0 to -50, which is 5 units a second at 60 waits
        // a second.
        Assert.Contains("ScoreText \"6\"", screens[1]);
        Assert.Contains("ScoreText2 \"6\"", screens[1]);
        Assert.Contains("object Game at (0.00, -50.00, 0.00)", screens[1]);
    }

    [Fact]
    public void BallSteersByKeysTouchAndTiltAndLeans()
    {
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0"), ToMenu, "tap Play", "wait 300",
            "key LeftArrow 30", "show", "hold 400 300 30", "show", "tilt 0.5 30", "show"));
        // Each input is held for 30 waits and moves the ball 2.50 along x. LeftArrow goes from 0
        // to -2.50. A hold at x 400, right of the 480-wide screen's middle, goes back to 0. A tilt
        // of 0.5 goes on to 2.50.
        Assert.Contains("object Ball at (-2.50, -1.56, 0.00)", screens[0]);
        Assert.Contains("turned", screens[0]);
        Assert.Contains("object Ball at (0.00, -1.56, 0.00)", screens[1]);
        Assert.Contains("object Ball at (2.50, -1.56, 0.00)", screens[2]);
    }

    [Fact]
    public void PauseFreezesTheRunAndASecondTapResumes()
    {
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0"), ToMenu, "tap Play", "wait 60", "tap Pause",
            "show", "wait 60", "show", "tap Pause", "wait 60", "show", "tap Pause", "tap PauseMenu", "show", "tap Play", "wait 60", "show"));
        Assert.Contains("PauseText \"Pause\"", screens[0]);
        // Same lines across 60 waits means Game and Wall1 do not move while paused.
        Assert.Equal(Line(screens[0], "object Game at"), Line(screens[1], "object Game at"));
        Assert.Equal(Line(screens[0], "object Wall1 "), Line(screens[1], "object Wall1 "));
        Assert.DoesNotContain("PauseText", screens[2]);
        Assert.NotEqual(Line(screens[1], "object Wall1 "), Line(screens[2], "object Wall1 "));
        Assert.Contains("Play [Play]", screens[3]);
        // Play from the menu starts a fresh run, so 60 waits put Game at -5, not further on from
        // the paused run.
        Assert.Contains("object Game at (0.00, -5.00, 0.00)", screens[4]);
    }

    static string Line(string screen, string start)
    {
        // Single throws when no line, or more than one, starts with the text. The trailing space
        // in "object Wall1 " keeps out lines such as Wall1Left.
        return screen.Split('\n').Single(l => l.Trim().StartsWith(start));
    }

    [Fact]
    public void GameOverRecordsTheScoreAndRetryStartsANewRun()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Kevin=100");
        string[] screens = Player.Screens(Player.Run(prefs, ToMenu, "tap Play", "wait 600", "hit Wall1Left", "show", "wait 60", "show", "tap Retry", "show"));
        Assert.Contains("GameOverScore \"Score : 6\"", screens[0]);
        // The 6 points add to the saved 100 coins, giving 106. With no earlier highscore, 6
        // becomes Highscore1.
        Assert.Contains("NewHighscoreText \"new highscore\"", screens[0]);
        Assert.Contains("KevinText \"106\"", screens[0]);
        Assert.Contains("object Camera at (0.00, 1.40, -10.00)", screens[0]);
        Assert.Contains("object Camera at (0.00, -0.53, -10.00)", screens[1]);
        Assert.Equal("106", Player.Saved(prefs, "Kevin"));
        Assert.Equal("6", Player.Saved(prefs, "Highscore1"));
        Assert.Contains("AttentionText \"- Ready??? -\"", screens[2]);
    }

    [Fact]
    public void HighscoresListTheFiveBest()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Highscore1=50", "Highscore2=40", "Highscore3=30", "Highscore4=20", "Highscore5=10");
        string screen = Player.Screens(Player.Run(prefs, ToMenu, "tap Scores", "show"))[0];
        Assert.Contains("Highscore1 \"1. 50\"", screen);
        Assert.Contains("Highscore5 \"5. 10\"", screen);
        Assert.DoesNotContain("KevinText", screen);
    }

    [Fact]
    public void ShopSellsAndSelectsASkin()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Kevin=1200");
        string[] screens = Player.Screens(Player.Run(prefs, ToMenu, "tap Shop", "wait 1", "show", "tap 8-Ball", "show", "tap 8-Ball", "show"));
        Assert.Contains("8-Ball [8-Ball lock]", screens[0]);
        // 1200 coins less the 8-Ball's price leaves 200, so the first tap buys it and the second
        // selects it.
        Assert.Contains("KevinText \"200\"", screens[1]);
        Assert.Contains("8-Ball [8-Ball]", screens[1]);
        Assert.Contains("8-Ball [8-Ball pressed]", screens[2]);
        Assert.Equal("1", Player.Saved(prefs, "StoreItem2Bought"));
        Assert.Equal("8-Ball", Player.Saved(prefs, "ActiveItem"));
    }

    [Fact]
    public void OptionsToggleSoundAndMovementControl()
    {
        string prefs = Player.Prefs("ShowExplanation=0");
        string[] screens = Player.Screens(Player.Run(prefs, ToMenu, "tap Options", "tap Sound", "tap MovementControl", "show", "tap Sound", "show"));
        Assert.EndsWith("music ", screens[0].TrimEnd('\r', '\n'));
        Assert.Contains("music MenuMusic", screens[1]);
        Assert.Equal("1", Player.Saved(prefs, "SoundEnabled"));
        Assert.Equal("0", Player.Saved(prefs, "UseMovementControl"));
    }

    [Fact]
    public void CreditsHaveTheirOwnScreen()
    {
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0"), ToMenu, "tap Credits", "show", "tap CreditsMenu", "show"));
        Assert.Contains("CreditsText", screens[0]);
        Assert.DoesNotContain("Play [Play]", screens[0]);
        Assert.Contains("Play [Play]", screens[1]);
    }

    [Fact]
    public void SignedInThePlayerSubmitsSeesTheLeaderboardAndUnlocksAchievements()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Highscore1=120", "Highscore2=42");
        string output = Player.Run(prefs, ToMenu, "tap SignIn", "tap Submit", "tap Leaderboard", "tap Achievements");
        Assert.Contains("leaderboard LEADERBOARD_ID_HIGHSCORE: 120", output);
        Assert.Equal("1", Player.Saved(prefs, "loggedInOnce"));
        // The second run starts with loggedInOnce saved as 1. The test expects the first game and
        // score achievements unlocked by the first run to be listed at once. The SignIn tap then
        // signs out, so the leaderboard prints nothing and loggedInOnce goes back to 0.
        string next = Player.Run(prefs, ToMenu, "tap Achievements", "tap SignIn", "tap Leaderboard");
        Assert.Contains("achievements: ACHIEVEMENT_ID_FIRST_GAME, ACHIEVEMENT_ID_SCORE_42, ACHIEVEMENT_ID_SCORE_100", next);
        Assert.DoesNotContain("leaderboard ", next);
        Assert.Equal("0", Player.Saved(prefs, "loggedInOnce"));
    }

    [Fact]
    public void ScaledElementsGrowWithTheScreenCentredOnTheirPosition()
    {
        string screen = Player.Screens(Player.RunOn(Player.Prefs("ShowExplanation=0"), "960x1600", ToMenu, "show"))[0];
        // The screen is twice the default 480x800. The logo's rect centre, (240+240, 1100+100) =
        // (480, 1200), sits at half the width and three quarters of the height.
        Assert.Contains("Logo [Logo] at (240, 1100) size 480x200", screen);
        Assert.Contains("font 48", screen);
    }
}
