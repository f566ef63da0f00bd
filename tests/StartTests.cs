/*
 * Checks the menu side through the game driver: the first start, the third-day skin tip, settings,
 * the skin room, the beginner overlay, rating, and progress kept across a second Start. Each Start
 * reads the saved values again, so counts made in one start or run are checked in the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu side: start, settings, skin room, beginner overlay, rate, saved progress.</summary>
public class StartTests : Play
{
    [Fact]
    public void StartOpensTheMainPageWithItsShowerAndCountsTheDay()
    {
        Start();
        var mark = (RectTransform)game.scene.canvas.Find("main").Find("_mark");
        Vector2 from = mark.anchoredPosition;
        game.Wait(1);
        Assert.Equal(new[] { "main" }, game.Pages());
        // After 1 s, the mark has moved to within a tenth of its starting distance from (-200,
        // -400).
        Assert.True((mark.anchoredPosition - new Vector2(-200, -400)).magnitude < (from - new Vector2(-200, -400)).magnitude / 10);
        Assert.True(game.scene.canvas.Find("main").Find("showerBalls").childCount > 1);
        // The first start counts day 1 and starts Facebook and the ad service with a reward ready.
        Assert.Equal(1, PlayerPrefs.GetInt("GameDays"));
        Assert.True(Facebook.Unity.FB.IsInitialized && Polymer.PolyBaseApi.isRewardReady());
        Assert.DoesNotContain(Heard(), r => r.StartsWith("error"));
    }

    [Fact]
    public void ThirdDayShowsTheSkinTipThatLeadsToTheSkinRoom()
    {
        // Two saved days, with the last one yesterday, make this the third day, which shows the
        // skin tip. Replace opens the skin room, and back closes the tip and saves DaysNum 1.
        Saved(("GameDays", 2), ("GameLastDays", Yesterday));
        Start();
        Assert.Contains("sound: tips", Heard());
        Assert.Contains("_tipsIcon", game.Show());
        Assert.Contains("_close", game.Buttons());
        game.Click("replace");
        Assert.Equal(new[] { "skins" }, game.Pages());
        game.Back();
        Assert.DoesNotContain("_close", game.Buttons());
        Assert.Equal(1, PlayerPrefs.GetInt("DaysNum"));
    }

    [Fact]
    public void SettingsSilenceSoundsAndMusicAndTenMusicOffsUnlockEverySkin()
    {
        Start();
        game.Click("setting");
        Assert.Equal(new[] { "settings" }, game.Pages());
        game.Click("sounds");
        // Sounds are turned off before the recording is cleared, so following on Facebook records
        // only its link and no click sound.
        Heard().Clear();
        game.Click("fBFollow");
        Assert.Equal(new[] { "url: https://www.facebook.com" }, Heard());
        game.Click("music");
        Assert.Contains("music off", Heard());
        // One music off leaves the glass mask at 1. Nineteen more clicks make 20 toggles, 10 of
        // them offs, which unlocks every skin as mask 15.
        Assert.Equal(1, PlayerPrefs.GetInt("GlassUnlock"));
        for (int i = 0; i < 19; i++) game.Click("music");
        Assert.Equal(15, PlayerPrefs.GetInt("GlassUnlock"));
        Assert.Equal(15, DateCacheManager.instance._effectsUnlock);
        game.Click("back");
        Assert.Equal(new[] { "main" }, game.Pages());
        game.Wait(2);
        Assert.DoesNotContain(Heard(), r => r.StartsWith("error"));
    }

    [Fact]
    public void SkinRoomScrollsWhenDraggedAndTheBackKeyLeavesIt()
    {
        Start();
        game.Click("theme");
        var list = (RectTransform)game.scene.canvas.Find("skins").Find("skinList");
        // A drag of -300 must move the list below -50.
        game.Drag(-300);
        Assert.True(list.anchoredPosition.y < -50);
        game.Back();
        Assert.Equal(new[] { "main" }, game.Pages());
    }

    [Fact]
    public void BeginnerOverlayStepsThroughItsPicturesOnlyTheFirstTime()
    {
        Start();
        game.Click("playGame");
        var picture = game.scene.canvas.Find("game").Find("_beginner").GetComponent<Image>();
        game.Click("beginner");
        Assert.Equal("beginner1", picture.sprite.name);
        // A tap while the overlay is up leaves the brick at (0.5, -1.5). Three clicks close the
        // overlay, and a later start no longer shows it.
        game.Tap(0.5f, -1.5f);
        Assert.NotNull(Blocks().FirstOrDefault(b => b.position.x == 0.5f && b.position.y == -1.5f));
        game.Click("beginner");
        game.Click("beginner");
        Assert.DoesNotContain("_beginner", game.Buttons());
        Start();
        game.Click("playGame");
        Assert.DoesNotContain("_beginner", game.Buttons());
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Start();
        game.Click("mark");
        Assert.Contains("url: https://www.google.com", Heard());
    }

    [Fact]
    public void ProgressSurvivesARestartOfTheProgram()
    {
        Begin();
        Dig(5);
        Lose();
        game.Click("noThank");
        game.Click("revive");
        int best = DateCacheManager.instance._bestScore;
        // A new Start reads back the best score, 2 games, a best y under -4, the beginner flag,
        // one day and an ad mark above 2.
        Start();
        Assert.True(best >= 5);
        Assert.Equal(best, DateCacheManager.instance._bestScore);
        Assert.Equal(2, DateCacheManager.instance._gameTimes);
        Assert.True(DateCacheManager.instance._bestY < -4);
        Assert.Equal(1, DateCacheManager.instance._isBeginner);
        Assert.Equal(1, DateCacheManager.instance._gameDays);
        Assert.True(DateCacheManager.instance._adsTimes > 2);
    }
}
