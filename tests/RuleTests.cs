/*
 * Covers the edge cases behind the jobs: the bonus multiplier, a run that ends only once, upgrade
 * refusals, the layout switch, achievement money ranges, ad results for x2, offline limits and
 * touches that must not launch. Most tests set the Money table or a level pref before Start so the
 * scene loads in the state under test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : IDisposable
{
    readonly Game game = new Game();

    public void Dispose() => game.Dispose();

    [Fact]
    public void The_bonus_bird_doubles_its_own_and_every_later_hit_and_vibration_off_is_kept()
    {
        // A vibrate pref of 1 turns vibration off.
        PlayerPrefs.SetInt("vibrate", 1);
        game.Start();
        game.Launch();
        game.Hit("b1");
        game.Hit("b7bonus");
        game.Hit("b2");
        // 15 for b1 before the bonus, 440 for the bonus bird itself, and 50 for b2 after it.
        Assert.Equal(15 + 440 + 50, PlayerPrefs.GetFloat("qmoney", 0));
        Assert.DoesNotContain("Handheld.Vibrate", game.Log);
    }

    [Fact]
    public void Passing_the_distance_ends_the_run_once_and_the_falling_shot_scores_nothing()
    {
        game.Start();
        game.Launch();
        game.Hit("b1");
        game.Frames(10, () => game.GM.gameOverpanel.activeSelf);
        Assert.True(game.Shot.distance > game.GM.qurrentLength);
        // A b6 aimed at after the game over stays active, and the kills and money stay at the one
        // b1 hit.
        var bird = game.Place("b6", new Vector3(0, 10, 0));
        game.Aim(bird, 2);
        Assert.True(bird.activeSelf);
        Assert.Equal("1", game.Kills);
        Assert.Equal(15, game.GM.qurrentmoney);
        game.Press("collect");
        Assert.Equal(15, game.Money);
    }

    /// <summary>
    /// 40 money against the distance price of 40 at level 2 is refused, since the money must be
    /// above the price; the other rows start at the top levels 18, 25 and 11.
    /// </summary>
    [Theory]
    [InlineData(40, "lengthlvl", 2, "distance")]
    [InlineData(1000000, "lengthlvl", 18, "distance")]
    [InlineData(1000000, "strengthlvl", 25, "strength")]
    [InlineData(1000000, "offlineEarnLvl", 11, "offline")]
    public void An_upgrade_is_refused_unless_the_money_is_above_the_price_and_the_level_below_the_top(int money, string level, int value, string button)
    {
        game.Sql("UPDATE Money SET amount = @value", money);
        PlayerPrefs.SetInt(level, value);
        game.Start();
        game.Press(button);
        Assert.Equal(money, game.Money);
        Assert.Equal(value, PlayerPrefs.GetInt(level, 0));
    }

    [Fact]
    public void Reaching_distance_level_12_reloads_the_scene_in_the_long_layout()
    {
        game.Sql("UPDATE Money SET amount = @value", 10000);
        PlayerPrefs.SetInt("lengthlvl", 11);
        game.Start();
        var before = game.GM;
        game.Press("distance");
        // Buying level 12 reloads the scene, so a new GameManager is found.
        Assert.NotSame(before, game.GM);
        Assert.Equal("125", game.GM.BtnDistanceTxt.text);
        Assert.Equal(7, Engine.scene.Count(g => g.name == "background(Clone)"));
    }

    [Theory]
    [InlineData(9, 4, 83)]
    [InlineData(10, 7, 217)]
    public void Distance_level_10_switches_to_the_long_layout(int level, int backgrounds, int birds)
    {
        PlayerPrefs.SetInt("lengthlvl", level);
        game.Start();
        Assert.Equal(backgrounds, Engine.scene.Count(g => g.name == "background(Clone)"));
        Assert.Equal(birds, game.Birds.Count(b => b.tag != "b7bonus"));
    }

    [Theory]
    [InlineData(5500, GPGSIds.achievement_5000)]
    [InlineData(6500, GPGSIds.achievement_6000)]
    [InlineData(7500, GPGSIds.achievement_7000)]
    [InlineData(8500, GPGSIds.achievement_8000)]
    [InlineData(1000001, GPGSIds.achievement_woow_one_milion)]
    [InlineData(5000, null)]
    public void Collect_unlocks_the_achievement_of_the_money_range(int money, string achievement)
    {
        game.Sql("UPDATE Money SET amount = @value", money);
        game.Start();
        game.RunOut();
        game.Press("collect");
        var unlocked = game.Log.Split('\n').Where(line => line.EndsWith(" at 100%")).ToArray();
        Assert.Equal(achievement == null ? new string[0] : new[] { $"Social: {achievement} at 100%" }, unlocked);
    }

    [Theory]
    [InlineData(ShowResult.Finished, 555)]
    [InlineData(ShowResult.Skipped, 505)]
    [InlineData(ShowResult.Failed, 505)]
    public void X2_saves_ten_percent_more_only_after_a_finished_ad(ShowResult result, int saved)
    {
        // A finished ad turns 505 into 555, ten percent more without the half; skipped or failed
        // ads keep 505.
        game.Sql("UPDATE Money SET amount = @value", 505);
        game.Start();
        game.RunOut();
        Advertisement.result = result;
        game.Press("x2");
        Assert.Equal(saved, game.Money);
        Assert.False(game.GM.gameOverpanel.activeSelf);
    }

    [Theory]
    [InlineData(120, 2, "offline-x2", 288)]
    [InlineData(60, 2, null, 0)]
    [InlineData(10090, 2, null, 0)]
    [InlineData(120, 1, null, 0)]
    public void Offline_earnings_need_over_60_and_under_10090_minutes_and_a_level_above_1(int minutes, int level, string button, int money)
    {
        // 120 minutes at 1.2 per minute gives 144, which offline-x2 doubles to 288.
        game.Sql("UPDATE Time SET LastVisit = @value", Game.MinutesAgo(minutes));
        PlayerPrefs.SetInt("offlineEarnLvl", level);
        game.Start();
        Assert.Equal(button != null, game.GM.OfflineEarningpanel.activeSelf);
        if (button != null) game.Press(button);
        Assert.Equal(money, game.GM.qurrentmoney);
    }

    [Fact]
    public void A_touch_off_the_touch_area_or_with_a_panel_open_does_not_launch()
    {
        game.Start();
        GameScene.Touch(5, 10);
        Assert.False(game.Shot.gameIsRunning);

        game.RunOut();
        GameScene.Touch(1, 1);
        Assert.False(game.Shot.gameIsRunning);

        // Start runs again with an offline gap, so the offline panel is open at the touch; only
        // RunOut's launch may log a shoot animation.
        game.Sql("UPDATE Time SET LastVisit = @value", Game.MinutesAgo(120));
        PlayerPrefs.SetInt("offlineEarnLvl", 2);
        game.Start();
        GameScene.Touch(1, 1);
        Assert.False(game.Shot.gameIsRunning);
        Assert.Single(game.Log.Split('\n'), line => line.EndsWith("shoot animation"));
    }
}
