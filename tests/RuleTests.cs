/*
 * Checks the rules under the game directly. It covers DateCacheManager's skin masks, ad marks, day
 * count and beginner flag, DataBaseManager's life and score, and the rules for the countdown, the
 * finger threshold, special blocks and segments. Most tests call manager methods after Start and
 * read their fields or the saved PlayerPrefs values; the rest play a run through the game driver.
 * As the day test shows, values given to Saved are read back by the next Start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the game rests on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void SkinsAreBitsAndCheckSkinFollowsDaysAndGames()
    {
        Start();
        var cache = DateCacheManager.instance;
        // A fresh start has no skin due. At 3 days a skin is due until both glass and background
        // hold skin2.
        Assert.False(cache.CheckSkin());
        cache._gameDays = 3;
        Assert.True(cache.CheckSkin());
        cache.AddGlassUnlock(DateCacheManager.Skin.skin2);
        Assert.True(cache.CheckSkin());
        cache.AddBackgroundUnlock(DateCacheManager.Skin.skin2);
        Assert.False(cache.CheckSkin());
        // Glass starts at mask 1, and adding skin2 makes it 3, so skin2 adds the value 2 to the
        // saved bits.
        Assert.Equal(3, PlayerPrefs.GetInt("GlassUnlock"));
        // At 5 days, or with 20 games on 1 day, a skin is due again until block, ball and effects
        // also hold skin2.
        cache._gameDays = 5;
        Assert.True(cache.CheckSkin());
        cache._gameDays = 1;
        cache._gameTimes = 20;
        Assert.True(cache.CheckSkin());
        cache.AddBlockUnlock(DateCacheManager.Skin.skin2);
        cache.AddBallUnlock(DateCacheManager.Skin.skin2);
        Assert.True(cache.CheckSkin());
        cache.AddEffectsUnlock(DateCacheManager.Skin.skin2);
        Assert.False(cache.CheckSkin());
        // GetSkinType gives the place of the single set bit, so 1, 2, 4 and 8 give 0 to 3. The
        // value 5 has two bits set and gives 0.
        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, new[] { 1, 2, 4, 8, 5 }.Select(cache.GetSkinType));
    }

    [Fact]
    public void AdsAreDueOnceTheGamesReachTheMarkThenTwoToFiveGamesLater()
    {
        Start();
        var cache = DateCacheManager.instance;
        // After the first due check, the next mark lies between 2 and 5 games and is saved as
        // AdsTimes. With a mark of 3, adding games 1 and 2 leaves nothing due, and the third game
        // makes an ad due.
        Assert.True(cache.Ads());
        int mark = cache._adsTimes;
        Assert.InRange(mark, 2, 5);
        Assert.Equal(mark, PlayerPrefs.GetInt("AdsTimes"));
        while (cache._gameTimes < mark - 1)
        {
            cache.AddGameTimes();
            Assert.False(cache.Ads());
        }
        cache.AddGameTimes();
        Assert.True(cache.Ads());
    }

    [Fact]
    public void DaysCountOnlyAfterAFullDayAndTheBeginnerFlagOnce()
    {
        // A last day of today keeps the count at 4 days. A last day of yesterday makes it 5 and
        // saves today's date.
        Saved(("GameDays", 4), ("GameLastDays", DateTime.Now.ToString("yyyy-MM-dd")));
        Start();
        Assert.Equal(4, DateCacheManager.instance._gameDays);
        Saved(("GameDays", 4), ("GameLastDays", Yesterday));
        Start();
        Assert.Equal(5, DateCacheManager.instance._gameDays);
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("GameLastDays"));
        // NoBeginner is true only once and stays false after another Start, so the flag is saved.
        Assert.True(DateCacheManager.instance.NoBeginner());
        Assert.False(DateCacheManager.instance.NoBeginner());
        Start();
        Assert.False(DateCacheManager.instance.NoBeginner());
        // EasterEgg sets every mask to 15, which is the four bits 1, 2, 4 and 8 together.
        DateCacheManager.instance.EasterEgg();
        Assert.Equal(15, DateCacheManager.instance._ballUnlock);
        Assert.Equal(15, PlayerPrefs.GetInt("BackgroundUnlock"));
    }

    [Fact]
    public void LifeStaysAtZeroOrMoreScoreOnlyRisesAndFailingNeedsAPoint()
    {
        Start();
        var data = DataBaseManager.instance;
        // Life never goes below 0, so taking one from 0 leaves 0.
        data.SubtractLife();
        Assert.Equal(0, data.GetLife());
        data.AddLife();
        Assert.Equal(1, data.GetLife());
        Assert.False(data.GameFail());
        // SetScore keeps the higher value, so 5 stays over 3. Only the call with no argument puts
        // the score back to 0.
        data.SetScore(5);
        data.SetScore(3);
        Assert.Equal(5, data.GetScore());
        // GameFail is false at score 0 with life 1 and true at score 5 with life 1. It is false
        // again once life reaches 1 + failNum.
        Assert.True(data.GameFail());
        for (int i = 0; i < DataBaseManager.failNum; i++) data.AddLife();
        Assert.False(data.GameFail());
        data.SetScore();
        Assert.Equal(0, data.GetScore());
    }

    [Fact]
    public void BallsComingBackStopTheCountdown()
    {
        Begin();
        Dig(2);
        game.Spill(80);
        game.Wait(1.5f);
        Assert.Contains("_countDown=", game.Show());
        // Moving every ball back to the cup's creation point stops the countdown within 0.5 s. A
        // second spill then shows no revive page after 2 s, so the countdown starts over rather
        // than resuming.
        Transform createPos = CupsManager.instance.CupCreatePos();
        for (int i = 0; i < BallsManager.instance.ballPools.childCount; i++)
            BallsManager.instance.ballPools.GetChild(i).position = createPos.position;
        game.Wait(0.5f);
        Assert.DoesNotContain("_countDown=", game.Show());
        game.Spill(80);
        game.Wait(2);
        Assert.Equal(new[] { "game" }, game.Pages());
    }

    [Fact]
    public void FingerThresholdMovesUpThirtyEachTimeAndARestartResetsIt()
    {
        Begin();
        // A preNum of 0 puts the threshold behind the cup, so one metre shows the finger. That
        // moves the range from 30–60 to 60–90, with preNum drawn inside it, and a restart puts
        // back 30–60.
        BossManager.instance.preNum = 0;
        Dig(1);
        game.Frame();
        Assert.True(BossManager.instance.IsShow);
        Assert.Equal((60, 90), (BossManager.instance.minNum, BossManager.instance.maxNum));
        Assert.InRange(BossManager.instance.preNum, 60, 89);
        game.Click("pauseBtn");
        game.Click("restart");
        Assert.Equal((30, 60), (BossManager.instance.minNum, BossManager.instance.maxNum));
        Assert.InRange(BossManager.instance.preNum, 30, 59);
    }

    [Fact]
    public void FingerSkipsAThresholdPassedWithNoBlockBelowTheCup()
    {
        Begin();
        BossManager.instance.preNum = 0;
        // Every block in view below the cup is tapped away, lowest first and the cup's own row from
        // the outside in, so the cup passes the threshold falling through empty space.
        for (int i = 0; i < 60 && BossManager.instance.minNum == 30; i++)
        {
            // Only blocks between the cup and downBorder count. The loop ends after 60 rounds or
            // once the range has moved.
            var below = Blocks().Where(b => b.position.y < Cup.position.y && b.position.y > DataBaseManager.instance.downBorder)
                .OrderBy(b => b.position.y).ThenByDescending(b => Math.Abs(b.position.x)).ToList();
            if (below.Count > 0) game.Tap(below[0].position.x, below[0].position.y);
            game.Wait(0.1f);
        }
        // Passing the threshold with no block to take must record no error, move the range on and
        // leave the finger hidden.
        Assert.DoesNotContain(Heard(), r => r.StartsWith("error"));
        Assert.Equal(60, BossManager.instance.minNum);
        Assert.False(BossManager.instance.IsShow);
    }

    [Fact]
    public void ShrinkBlockTakesThreeHits()
    {
        Begin();
        Transform block = Blocks().First(b => b.GetComponent<SpecialBlock>()?.type == SpecialManager.type.suoxiao);
        Vector3 at = block.position;
        game.Tap(at.x, at.y);
        // Each hit takes a third off the scale, from 1 to 0.667 to 0.334, and the third hit
        // destroys the block. After the second hit, a ray 0.3 right of its centre no longer finds
        // its collider.
        Assert.Equal(0.667f, block.localScale.x);
        game.Tap(at.x, at.y);
        Assert.Equal(0.334f, block.localScale.x);
        Assert.False(Physics2D.Raycast(at + new Vector3(0.3f, 0), Vector2.zero).collider == block.GetComponent<Collider2D>());
        game.Tap(at.x, at.y);
        Assert.True(block == null);
    }

    [Fact]
    public void SegmentsAreChosenByScore()
    {
        Start();
        var models = ModelManager.instance.models;
        // Scores under 50 pick models 0–3, scores of 50 to 149 pick 4–13, and 150 or more pick 10
        // to the last. Each range is expected to be hit at both ends within 200 picks.
        foreach (var (score, low, high) in new[] { (0, 0, 3), (49, 0, 3), (50, 4, 13), (149, 4, 13), (150, 10, models.Count - 1) })
        {
            DataBaseManager.instance.score = score;
            var picked = Enumerable.Range(0, 200).Select(i => models.IndexOf(ModelManager.instance.RandomModel())).ToList();
            Assert.Equal(low, picked.Min());
            Assert.Equal(high, picked.Max());
        }
    }

    [Fact]
    public void TheLastBrickOfASegmentTakesTheSegment()
    {
        Begin();
        Transform segment = ModelManager.instance.modelpools[1];
        // Children from 2 on are destroyed, and a frame passes so they are gone before the tap.
        // Tapping the remaining brick at child 1 must then destroy the segment and drop it from
        // modelpools.
        Transform last = segment.GetChild(1);
        for (int i = 2; i < segment.childCount; i++) UnityEngine.Object.Destroy(segment.GetChild(i).gameObject);
        game.Frame();
        game.Tap(last.position.x, last.position.y);
        Assert.True(segment == null);
        Assert.DoesNotContain(segment, ModelManager.instance.modelpools);
    }

    [Fact]
    public void RewardBallsSurviveTheRestartAndDropWithTheNextRun()
    {
        Begin();
        Dig(2);
        Lose();
        game.Click("noThank");
        // After declining the revive, the reward button pays for the rewarded ad, and the next run
        // starts with 100 + 15 = 115 balls, both in the text and in the cup.
        game.Click("reward");
        Assert.Contains("ad: rewarded spillz2_fuhuo", Heard());
        game.Wait(2.5f);
        Assert.Equal(new[] { "game" }, game.Pages());
        Assert.Equal("115", game.Texts()["game.balls"]);
        Assert.Equal(115, game.BallsInCup().Count);
    }

    [Fact]
    public void OnlyANewRunRecordsTheRunBefore()
    {
        Begin();
        Dig(4);
        Lose();
        int score = DataBaseManager.instance.score;
        game.Click("continue");
        // Continuing keeps the same run, so the best score and games stay at 0 and 1 and the best
        // marker stays at 0. Only revive, which starts a new run, records the score, 2 games, and
        // the cup's y as both the marker and BestY.
        Assert.Equal((0, 1), (DateCacheManager.instance._bestScore, DateCacheManager.instance._gameTimes));
        Assert.Equal(0, game.scene.bestMarker.position.y);
        game.Wait(2);
        Lose();
        game.Click("noThank");
        game.Click("revive");
        Assert.Equal((score, 2), (DateCacheManager.instance._bestScore, DateCacheManager.instance._gameTimes));
        Assert.Equal(DataBaseManager.instance.cupY, game.scene.bestMarker.position.y);
        Assert.Equal(DataBaseManager.instance.cupY, PlayerPrefs.GetFloat("BestY"));
    }
}
