/*
 * Checks the end of a run through the game driver inherited from Play. Each test reaches a state
 * with Begin, Dig, Lose or Saved, then acts with game.Click, Tap, Wait and Back. It then reads the
 * open pages, the texts, the buttons and the lines in Heard(). Those lines take the forms the
 * stubs record, such as "sound: ..." or "ad: ...", so ads and sounds are checked as text. The
 * waits set the time bounds that each countdown must meet.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The end of a run: losing, the revive page, the results page, pause, the back key.</summary>
public class EndTests : Play
{
    [Fact]
    public void TooFewBallsStartTheCountdownWithAFlashThenTheRevivePage()
    {
        Begin();
        Dig(2);
        // A full cup holds 100 balls, so spilling 80 leaves the 20 that the balls text shows.
        // After 1.2 s the countdown picture and the flash must be on. After 2 s more the revive
        // page must open over the game page, and the run stops counting as playing.
        game.Spill(80);
        game.Wait(1.2f);
        string shown = game.Show();
        Assert.Contains("_countDown=countDown1_", shown);
        Assert.Contains("flash: on", shown);
        Assert.Equal("20", game.Texts()["game.balls"]);
        game.Wait(2);
        Assert.Equal(new[] { "game", "revive" }, game.Pages());
        Assert.False(GameStart.instance.Playing());
    }

    [Fact]
    public void ContinueRevivesOnceAtTheSavedDepthAndTheTimeOutOpensTheResults()
    {
        Begin();
        Dig(4);
        Lose();
        // The cup's depth at the loss is kept to check that continuing revives at the same spot,
        // to two decimals, with a full cup of 100.
        float depth = Cup.position.y;
        Assert.Equal(DataBaseManager.instance.score + "M", game.Texts()["revive.score"]);
        game.Click("continue");
        Assert.Contains("ad: rewarded spillz2_fuhuo", Heard());
        game.Wait(0.5f);
        Assert.Equal(new[] { "game" }, game.Pages());
        Assert.Equal(DataBaseManager.instance.score + "M", game.Texts()["game.revivedText"]);
        game.Wait(2);
        Assert.Equal(depth, Cup.position.y, 2);
        Assert.Equal("100", game.Texts()["game.balls"]);
        Assert.True(DataBaseManager.instance.score > 0);

        Lose();
        // After the second loss, the continue button is drawn at alpha 150/255, about 0.588.
        // Clicking it leaves the revive page open, since the revive is used up.
        Assert.Equal(150 / 255f, game.scene.canvas.Find("revive").Find("_continue").GetComponent<Image>().color.a, 3);
        game.Click("continue");
        Assert.Contains("revive", game.Pages());
        // The revive page must still be up at 8 s and gone by 9.5 s, so its time-out falls between
        // the two and opens only the results.
        game.Wait(8);
        Assert.Contains("revive", game.Pages());
        game.Wait(1.5f);
        Assert.Equal(new[] { "results" }, game.Pages());
    }

    [Fact]
    public void ResultsPageShowsTheRunAndItsTipsSharesAndGoesHomeWithADueAd()
    {
        // Nineteen saved games with the beginner flag set, so that going home at the end must
        // record the interstitial ad.
        Saved(("GameTimes", 19), ("IsBeginner", 1));
        Begin();
        Dig(4);
        Lose();
        int score = DataBaseManager.instance.score;
        game.Click("noThank");
        Assert.Equal(new[] { "results" }, game.Pages());
        var texts = game.Texts();
        Assert.Equal(score + "M", texts["results.score"]);
        Assert.Equal(score + "M", texts["results.best"]);
        Assert.Equal("10", texts["results.balls"]);
        Assert.Contains("sound: tips", Heard());
        Assert.Equal("gameSkin0", game.scene.canvas.Find("results").Find("_tips").Find("skinPicture0").GetComponent<Image>().sprite.name);
        // The tips panel is closed before share is clicked. Going home then leaves only the main
        // page and destroys the cup.
        game.Click("close");
        game.Click("fBShare");
        Assert.Contains(Heard(), r => r.StartsWith("share: http"));
        game.Click("back");
        Assert.Contains("ad: interstitial spillz2_chaping", Heard());
        Assert.Equal(new[] { "main" }, game.Pages());
        Assert.Null(Cup);
    }

    [Fact]
    public void PauseStopsTimeAndItsButtonsContinueRestartOrGoHome()
    {
        Begin();
        // The ice cream is used up first so that the restart below can be seen to bring its button
        // back.
        game.Click("rewardBtn");
        game.Click("pauseBtn");
        Assert.Equal(0, Time.timeScale);
        float y = Cup.position.y;
        // While paused, two taps on bricks 1.5 below the cup and a second of waiting must leave
        // the cup exactly where it was.
        game.Tap(-0.5f, y - 1.5f);
        game.Tap(0.5f, y - 1.5f);
        game.Wait(1);
        Assert.Equal(y, Cup.position.y);
        game.Click("continue");
        Assert.Equal(1, Time.timeScale);
        game.Click("pauseBtn");
        game.Click("extension");
        Assert.Equal(new[] { "game" }, game.Pages());
        game.Click("pauseBtn");
        // Restart brings back the reward button and runs at full speed, and after 2 s the cup is
        // full at 100 again.
        game.Click("restart");
        Assert.Contains("_rewardBtn", game.Buttons());
        Assert.Equal(1, Time.timeScale);
        game.Wait(2);
        Assert.Equal("100", game.Texts()["game.balls"]);
        game.Click("pauseBtn");
        game.Click("back");
        Assert.Equal(new[] { "main" }, game.Pages());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackKeyAnswersAsEachPagesOwnBackControl()
    {
        Start();
        game.Back();
        Assert.Equal(new[] { "main" }, game.Pages());
        game.Click("setting");
        game.Back();
        Assert.Equal(new[] { "main" }, game.Pages());
        game.Click("theme");
        game.Back();
        Assert.Equal(new[] { "main" }, game.Pages());
        game.Click("playGame");
        // While the beginner overlay is up at the start of a run, back leaves the game page as it
        // is. Once playing, back opens the pause and stops time.
        game.Back();
        Assert.Equal(new[] { "game" }, game.Pages());
        for (int i = 0; i < 3; i++) game.Click("beginner");
        game.Wait(2);
        game.Back();
        Assert.Equal(new[] { "game", "pause" }, game.Pages());
        Assert.Equal(0, Time.timeScale);
        game.Back();
        Assert.Equal(new[] { "game" }, game.Pages());
        Assert.Equal(1, Time.timeScale);
        Dig(2);
        Lose();
        // Back on the revive and results pages keeps each of them open.
        game.Back();
        Assert.Equal(new[] { "game", "revive" }, game.Pages());
        game.Click("noThank");
        game.Back();
        Assert.Equal(new[] { "results" }, game.Pages());
    }
}
