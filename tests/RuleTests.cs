/*
 * The tests check game rules in two ways. The theory drives GraphicalUserInterface in-process with
 * PlayerPrefs pointed at a fresh file. The facts launch the example host through Player, feed it
 * typed commands, and check the text of each `show` and the values saved back to the prefs file.
 * Each test gets its own prefs file from Player.Prefs, so no state leaks between tests. Every
 * process-based test seeds ShowExplanation=0, and Screens index 0 is the first `show` of a run.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    /// <summary>
    /// Every run starts with this wait before it taps any menu button.
    /// </summary>
    const string ToMenu = "wait 125";

    /// <summary>
    /// A new score takes its place in the descending list and the last entry drops off: 35 lands
    /// after 40, 30 and 20 move down, and 10 is lost. A tie with 30 sits next to the existing 30,
    /// and 5 changes nothing.
    /// </summary>
    [Theory]
    [InlineData(60, new[] { 60, 50, 40, 30, 20 })]
    [InlineData(35, new[] { 50, 40, 35, 30, 20 })]
    [InlineData(30, new[] { 50, 40, 30, 30, 20 })]
    [InlineData(5, new[] { 50, 40, 30, 20, 10 })]
    public void ScoreSetKeepsTheFiveHighscoresInOrderAndSavesThem(int score, int[] expected)
    {
        // Points the saves made by scoreSet at an empty file, so the test can read them back with
        // Player.Saved.
        PlayerPrefs.file = Player.Prefs();
        GraphicalUserInterface gui = new GameObject("Game").AddComponent<GraphicalUserInterface>();
        gui.highscore1 = 50;
        gui.highscore2 = 40;
        gui.highscore3 = 30;
        gui.highscore4 = 20;
        gui.highscore5 = 10;
        gui.scoreSet(score);
        Assert.Equal(expected, new[] { gui.highscore1, gui.highscore2, gui.highscore3, gui.highscore4, gui.highscore5 });
        // The five Highscore keys in the file must match the order held in memory.
        Assert.Equal(expected, Enumerable.Range(1, 5).Select(i => int.Parse(Player.Saved(PlayerPrefs.file, "Highscore" + i))));
    }

    [Fact]
    public void CountdownGoesFromReadyToGoBeforeWallsScore()
    {
        // The `show` after 200 waits must read Ready and the next must read GO. The blank prompt
        // with score 0 comes later, then score 1.
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0"), ToMenu, "tap Play", "wait 200", "show", "wait 40", "show",
            "wait 50", "show", "wait 50", "show"));
        Assert.Contains("AttentionText \"- Ready??? -\"", screens[0]);
        Assert.Contains("AttentionText \"- GO!!! -\"", screens[1]);
        Assert.Contains("AttentionText \"\"", screens[2]);
        Assert.Contains("ScoreText \"0\"", screens[2]);
        Assert.Contains("ScoreText \"1\"", screens[3]);
    }

    [Fact]
    public void NewHighscoreShowsOnlyWhenTheBestIsBeaten()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Highscore1=3");
        // Both runs share one prefs file. The first game beats the seeded best of 3 with 6. The
        // retry scores only 1, so the saved list becomes 6, 3, 1.
        string[] screens = Player.Screens(Player.Run(prefs, ToMenu, "tap Play", "wait 600", "hit Wall1Left", "show", "tap Retry", "wait 330", "hit Wall1Left", "show"));
        Assert.Contains("NewHighscoreText", screens[0]);
        Assert.Contains("GameOverScore \"Score : 1\"", screens[1]);
        Assert.DoesNotContain("NewHighscoreText", screens[1]);
        Assert.Equal("6", Player.Saved(prefs, "Highscore1"));
        Assert.Equal("3", Player.Saved(prefs, "Highscore2"));
        Assert.Equal("1", Player.Saved(prefs, "Highscore3"));
    }

    [Fact]
    public void WithMovementControlOffTiltIsIgnoredButKeysSteer()
    {
        // With movement control off, the tilt leaves Ball at x 0.00, while the arrow key moves it
        // to 2.50.
        string[] screens = Player.Screens(Player.Run(Player.Prefs("ShowExplanation=0", "UseMovementControl=0"), ToMenu, "tap Play", "wait 300",
            "tilt 1 30", "show", "key RightArrow 30", "show"));
        Assert.Contains("object Ball at (0.00, -1.56, 0.00)", screens[0]);
        Assert.Contains("object Ball at (2.50, -1.56, 0.00)", screens[1]);
    }

    [Fact]
    public void ShopRefusesTooFewCoins()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Kevin=999");
        // With 999 coins the 8-Ball stays locked and the coins are unchanged. Saved returns null
        // here because no such key was written.
        string screen = Player.Screens(Player.Run(prefs, ToMenu, "tap Shop", "tap 8-Ball", "show"))[0];
        Assert.Contains("8-Ball [8-Ball lock]", screen);
        Assert.Contains("KevinText \"999\"", screen);
        Assert.Null(Player.Saved(prefs, "StoreItem2Bought"));
    }

    [Fact]
    public void OwningAllThreeUnlocksRobocornWhichLeavesATrail()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Kevin=13500");
        // The three items cost exactly 13500 together, leaving 0 coins. The second run reuses the
        // file, so ownership carries over.
        string bought = Player.Screens(Player.Run(prefs, ToMenu, "tap Shop", "tap 8-Ball", "tap Orange", "tap Gold", "show"))[0];
        Assert.Contains("KevinText \"0\"", bought);
        Assert.Contains("Robocorn [Robocorn]", bought);
        string[] screens = Player.Screens(Player.Run(prefs, ToMenu, "tap Shop", "show", "tap Robocorn", "tap ShopMenu", "show", "tap Play", "wait 30", "show"));
        Assert.Contains("Robocorn [Robocorn]", screens[0]);
        Assert.Contains("CurrentBall=4", screens[1]);
        Assert.Contains("SpurRobo(Clone)", screens[2]);
        Assert.Equal("Robocorn", Player.Saved(prefs, "ActiveItem"));
    }

    [Fact]
    public void SignedInPurchasesUnlockTheirAchievementsAndRobocornAtOnce()
    {
        string prefs = Player.Prefs("ShowExplanation=0", "Kevin=13500", "StoreItem2Bought=1", "StoreItem3Bought=1");
        // Signing in before the purchase matters here. With two items already owned, buying Gold
        // completes the set and both achievements unlock in the same run.
        string output = Player.Run(prefs, ToMenu, "tap SignIn", "tap Shop", "tap Gold", "tap ShopMenu", "tap Shop", "show", "tap ShopMenu", "tap Achievements");
        Assert.Contains("Robocorn [Robocorn]", Player.Screens(output)[0]);
        Assert.Contains("achievements: ACHIEVEMENT_ID_SHOP_ITEM, ACHIEVEMENT_ID_ROBOCORN", output);
    }

    [Fact]
    public void SignedOutTheSocialButtonsAreGreyedAndInert()
    {
        // Signed out, each button still shows its pressed state, but no leaderboard, achievement
        // list or OnSubmitScore output may appear.
        string output = Player.Run(Player.Prefs("ShowExplanation=0", "Highscore1=50"), ToMenu, "tap Submit", "tap Leaderboard", "tap Achievements", "show");
        Assert.Contains("Submit [Submit pressed]", output);
        Assert.Contains("Leaderboard [Leaderboard pressed]", output);
        Assert.Contains("Achievements [Achievements pressed]", output);
        Assert.DoesNotContain("leaderboard ", output);
        Assert.DoesNotContain("achievements:", output);
        Assert.DoesNotContain("OnSubmitScore", output);
    }
}
