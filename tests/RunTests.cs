/*
 * Plays runs through the game driver and checks what the player sees. This covers the balls
 * dropped at the start, the tower built below the camera, taps on bricks and special blocks, the
 * finger, milestones, the ice cream reward, equipped skins, and the removal of what leaves the
 * view. Blocks are found by position with Near and Blocks(), and expected counts and distances
 * follow from the game.Wait times.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A run: the tower, taps, special blocks, the finger, milestones, ice cream, skins, housekeeping.</summary>
public class RunTests : Play
{
    /// <summary>
    /// Returns the block within 0.01 of the point on both axes, or null if there is none. This is
    /// how a test checks that a tap took a brick away.
    /// </summary>
    static Transform Near(float x, float y) => Blocks().FirstOrDefault(b => Math.Abs(b.position.x - x) < 0.01f && Math.Abs(b.position.y - y) < 0.01f);

    [Fact]
    public void PlayDropsTheBallsOneAFrameAndBuildsTheTowerAheadOfTheCamera()
    {
        Start();
        game.Click("playGame");
        // Balls drop one a frame, so after half a second between 25 and 35 are out, and by 2 s all
        // 100 are in the cup.
        game.Wait(0.5f);
        int dropped = BallsManager.instance.ballPools.childCount;
        Assert.InRange(dropped, 25, 35);
        game.Wait(1.5f);
        Assert.Equal(new[] { "game" }, game.Pages());
        Assert.Equal("100", game.Texts()["game.balls"]);
        Assert.Equal("0M", game.Texts()["game.distance"]);
        Assert.Equal("0M", game.Texts()["game.best"]);
        Assert.True(GameStart.instance.Playing());
        // The lowest segment lies more than 5 (the camera's half-height) under the camera's
        // centre, so the tower is built beyond the view. Both the camera and the background are
        // centred on the cup.
        Assert.True(ModelManager.instance.BottomModel().position.y < Camera.main.transform.position.y - 5);
        Assert.True(ObstacleManager.instance.obstaclePools.childCount >= 2);
        Assert.Equal(Cup.position.y, Camera.main.transform.position.y);
        Assert.Equal(Cup.position.y, game.scene.background.position.y);
    }

    [Fact]
    public void TappedBricksGoWithABurstAndTheCupFalls()
    {
        Begin();
        float y = Cup.position.y - 1.5f;
        game.Tap(-0.5f, y);
        Assert.Null(Near(-0.5f, y));
        Assert.Contains("sound: brick", Heard());
        // One tap makes one burst, counted across the effects in use and the idle ones together.
        Assert.Equal(1, EffectManager.instance.effectsPools.Count + EffectManager.instance.effectsIdles.Count);
        // A second finger taps while the first is held on a brick: only the new tap counts.
        Transform held = Near(-1.5f, y), tapped = Near(1.5f, y);
        Vector2 At(Transform b) => game.scene.camera.WorldToScreenPoint(b.position);
        // The touches are set directly. The held finger is Stationary, and only the Began one may
        // remove its brick.
        Input.touches = new[] { new Touch { position = At(held), phase = TouchPhase.Stationary }, new Touch { position = At(tapped), phase = TouchPhase.Began } };
        game.Frame();
        Assert.True(tapped == null && held != null);
        // A mouse tap removes a brick too. A second later the cup has fallen at least 0.99 below
        // the row, and the score shows as distance.
        game.Tap(0.5f, y, mouse: true);
        Assert.Null(Near(0.5f, y));
        game.Wait(1);
        Assert.True(Cup.position.y < y - 0.99f);
        Assert.True(DataBaseManager.instance.score > 0);
        Assert.Equal(DataBaseManager.instance.score + "M", game.Texts()["game.distance"]);
    }

    [Fact]
    public void ExplodePushesBricksAwayAndEliminateClearsThem()
    {
        Begin();
        Transform segment = ModelManager.instance.modelpools[0];
        // Children from 1 on are the first segment's blocks, and that segment must have no wenhao
        // block.
        var specials = Enumerable.Range(1, segment.childCount - 1).Select(i => segment.GetChild(i).GetComponent<SpecialBlock>()).Where(s => s != null).ToList();
        Assert.DoesNotContain(specials, s => s.type == SpecialManager.type.wenhao);
        Transform boom = specials.First(s => s.type == SpecialManager.type.baozha).transform;
        Vector3 at = boom.position;
        // outer is the block one unit farther from the centre in the same row. After the blast it
        // must sit more than 0.5 farther out.
        Transform outer = Near(at.x + Math.Sign(at.x), at.y);
        game.Tap(at.x, at.y);
        Assert.True(SpecialManager.instance.special.childCount > 0);
        game.Wait(0.2f);
        Assert.True(boom == null);
        Assert.True(Math.Abs(outer.position.x) > Math.Abs(at.x) + 0.5f);

        Transform clear = specials.First(s => s != null && s.type == SpecialManager.type.xiaochu).transform;
        at = clear.position;
        // inner is the block one unit nearer the centre, and it must be cleared along with the
        // xiaochu block itself.
        Transform inner = Near(at.x - Math.Sign(at.x), at.y);
        game.Tap(at.x, at.y);
        Assert.True(clear == null && inner == null);
        Assert.Contains("sound: key", Heard());
    }

    [Fact]
    public void FingerTakesABlockBelowTheCupPastTheThreshold()
    {
        Begin();
        Assert.InRange(BossManager.instance.preNum, 30, 59);
        Dig(200, untilFinger: true);
        Assert.Equal(60, BossManager.instance.minNum);
        Assert.InRange(BossManager.instance.preNum, 60, 89);
        // Each target is hovered over for 2 s before the tap, the second one too.
        for (int round = 0; round < 2; round++)
        {
            if (round > 0) Dig(200, untilFinger: true);
            Heard().Clear();
            bool seen = false, onBlock = false;
            int hover = 0;
            // Each 0.1 s step counts as hover while the finger is within 0.1 of a block, so a
            // hover of 20 or more means at least 2 s over the target. The loop stops after 10 s or
            // when the finger hides.
            for (int i = 0; i < 100 && BossManager.instance.IsShow; i++)
            {
                game.Wait(0.1f);
                seen |= IfRender.instance.isRender;
                bool on = Blocks().Any(b => (b.position - BossManager.instance.finger.position).magnitude < 0.1f);
                onBlock |= on && BossManager.instance.finger.position.y < Cup.position.y;
                if (on) hover++;
            }
            // The cup may fall past the second target while the finger is on its way.
            Assert.True(seen && (onBlock || round > 0) && !BossManager.instance.IsShow && hover >= 20);
            Assert.Contains("sound: brick", Heard());
            Assert.DoesNotContain(Blocks(), b => (b.position - BossManager.instance.finger.position).magnitude < 0.1f);
            game.Wait(3);
            // Three seconds after its tap, the render flag is off and IsReached is set.
            Assert.False(IfRender.instance.isRender);
            Assert.True(BossManager.instance.IsReached);
        }
    }

    [Fact]
    public void MilestoneBannerShowsEveryTenMetres()
    {
        Begin();
        Dig(10);
        // Waits up to 2 s, in steps of 0.1 s, for the milestone sound. The banner must read 10M
        // while the break animation's score reads 20, and 2 s later the banner is gone.
        for (int i = 0; i < 20 && !Heard().Contains("sound: milestone"); i++) game.Wait(0.1f);
        Assert.Equal("10M", game.Texts()["game.milestoneText"]);
        Assert.Equal(20, Animation_GamePage_Break.instance.score);
        game.Wait(2);
        Assert.DoesNotContain("game.milestoneText", game.Texts().Keys);
    }

    [Fact]
    public void IceCreamGivesFifteenBallsOnceARun()
    {
        Begin();
        game.Click("rewardBtn");
        Assert.Contains("ad: rewarded spillz2_fuhuo", Heard());
        game.Wait(1);
        // The ice cream adds 15 to 100 for 115, and its button is gone for the rest of the run.
        Assert.Equal("115", game.Texts()["game.balls"]);
        Assert.DoesNotContain("_rewardBtn", game.Buttons());
    }

    [Fact]
    public void EquippedSkinsAreDrawn()
    {
        // A saved skin of 8 is type 3 by GetSkinType. The cup, brick, light, burst and countdown
        // pictures are named with 4, while the background and obstacle are named with 3.
        Saved(("GlassSkin", 8), ("BlockSkin", 8), ("BackgroundSkin", 8), ("EffectsSkin", 8), ("IsBeginner", 1));
        Begin();
        Assert.Equal("cup4", Cup.GetComponent<SpriteRenderer>().sprite.name);
        var brick = Blocks().First(b => b.tag == "brick").GetComponent<BrickSkin>();
        Assert.Equal("brick4_" + (brick.type - 1), brick.sprite.sprite.name);
        Assert.Equal("light4_" + (brick.type - 1), brick.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("background3", game.scene.background.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("obstacle3", ObstacleManager.instance.obstaclePools.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        game.Tap(brick.transform.position.x, brick.transform.position.y);
        Assert.Equal("boom4_0", EffectManager.instance.effectPools.GetChild(0).GetComponent<EffectBoom>().boomList[0].name);
        Dig(2);
        game.Spill(80);
        game.Wait(1.2f);
        Assert.Contains("_countDown=countDown4_", game.Show());
    }

    [Fact]
    public void BricksAndObstaclesThatLeaveTheTopAreRemoved()
    {
        Begin();
        Transform obstacle = ObstacleManager.instance.obstaclePools.GetChild(0);
        // Over 3 s the first obstacle must swing more than 2.5 across. After 25 metres it is gone,
        // no block sits more than 1 above the view's top, and no obstacle more than 0.5.
        float least = 0, most = -100;
        for (int i = 0; i < 30; i++)
        {
            game.Wait(0.1f);
            least = Math.Min(least, obstacle.position.x);
            most = Math.Max(most, obstacle.position.x);
        }
        Assert.True(most - least > 2.5f);
        Dig(25);
        Assert.True(obstacle == null);
        float top = Camera.main.transform.position.y + Scene.ViewHalfHeight;
        Assert.DoesNotContain(Blocks(), b => b.position.y > top + 1);
        for (int i = 0; i < ObstacleManager.instance.obstaclePools.childCount; i++)
            Assert.True(ObstacleManager.instance.obstaclePools.GetChild(i).position.y <= top + 0.5f);
    }
}
