/*
 * Each test walks one player job through the Game helper on a fresh copy of the database and
 * PlayerPrefs. It acts through GameScene touches, drags and button presses, then checks UI texts,
 * PlayerPrefs keys, the Money table or log lines. Launch clears the scene's birds first, so the
 * money in each test comes only from the birds that Hit places.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>One short test for each job of the game, from a player's action to what is seen or saved.</summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each fact, so each test gets its own temp folder;
    /// Dispose deletes it and restores the console.
    /// </summary>
    readonly Game game = new Game();

    public void Dispose() => game.Dispose();

    [Fact]
    public void Start_shows_the_saved_money_and_upgrades_and_birds_fly_between_minus_3_and_3()
    {
        game.Start();
        var gm = game.GM;
        // Each upgrade is paired with its price: distance 25 for 40 $, strength 3 for 50 $,
        // offline +$1/min for 50 $, with 0 money saved.
        Assert.Equal(new[] { "0 $", "25", "40 $", "3", "50 $", "+$1/min", "50 $" },
            new[] { gm.moneyTxt.text, gm.BtnDistanceTxt.text, gm.LenpriceTxt.text, gm.BtnStrengthTxt.text, gm.StrengthpriceTxt.text, gm.BtnOfflineTxt.text, gm.offlineEarnPriceTxt.text });
        Assert.Equal(4, Engine.scene.Count(g => g.name == "background(Clone)"));
        // Bonus birds are left out of the count; 4 backgrounds and 83 birds belong to the short
        // layout.
        Assert.Equal(83, game.Birds.Count(b => b.tag != "b7bonus"));
        game.Frames(2);
        Assert.All(game.Birds, b => Assert.InRange(b.transform.position.x, -3, 3));
        // At least one bird must have left x = -1, which shows the birds move as well as staying
        // in range.
        Assert.Contains(game.Birds, b => b.transform.position.x != -1);
    }

    [Fact]
    public void A_touch_on_the_touch_area_launches_the_shot_and_a_drag_moves_it_within_the_sides()
    {
        game.Start();
        GameScene.Touch(1, 1);
        var gm = game.GM;
        Assert.True(game.Shot.gameIsRunning);
        Assert.False(gm.moneyTxt.gameObject.activeSelf);
        Assert.Equal(-1300, game.Shot.upgradePanelRectTransform.anchoredPosition.x);
        Assert.Equal(125, gm.settingsBtnRectTransform.anchoredPosition.x);
        Assert.Contains("shoot animation", game.Log);
        // Over 0.25 s the shot must rise throwForce times 0.25, to two decimal places, so it
        // climbs at throwForce units per second.
        var y = game.Shot.transform.position.y;
        game.Frames(0.25f);
        Assert.Equal(y + 0.25f * game.Shot.throwForce, game.Shot.transform.position.y, 2);
        // Dragging to x = 5 leaves the shot at 2.7, the side limit.
        GameScene.Drag(5);
        Assert.Equal(2.7f, game.Shot.transform.position.x);
    }

    [Fact]
    public void A_bird_hit_pays_its_points_with_floating_text_sound_and_vibration()
    {
        game.Start();
        game.Launch();
        // Because Launch runs first, Hit places the b4 bird above a shot that is already rising;
        // its 200 points go to the qmoney pref and to a +200 floating text.
        game.Hit("b4");
        Assert.Equal(200, PlayerPrefs.GetFloat("qmoney", 0));
        Assert.Equal("1", game.Kills);
        Assert.Contains(Engine.scene, g => g.GetComponent<pointTextAnim>() != null && g.GetComponent<UnityEngine.UI.Text>().text == "+200");
        Assert.Contains("sound Dead", game.Log);
        Assert.Contains("Handheld.Vibrate", game.Log);
    }

    [Fact]
    public void The_strength_th_kill_ends_the_run_the_shot_falls_and_the_earnings_count_up()
    {
        game.Start();
        game.Launch();
        // At the starting strength of 3, the panel stays hidden after two b1 hits and opens on the
        // third.
        game.Hit("b1");
        game.Hit("b1");
        Assert.False(game.GM.gameOverpanel.activeSelf);
        game.Hit("b1");
        var gm = game.GM;
        Assert.True(gm.gameOverpanel.activeSelf);
        Assert.True(game.Shot.GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.Contains(gm.txt.text, new[] { "Good Job Hunter!", "Woow Impressive!", "Amazing" });
        // Three seconds let the counter finish; 45 is three b1 hits of 15 each.
        game.Frames(3);
        Assert.Equal("45 $", gm.gameOverMoneyTxt.text);
        Assert.Equal(45, gm.qurrentmoney);
    }

    [Fact]
    public void Collect_saves_and_reports_the_money_and_reloads_the_scene_behind_the_loading_screen()
    {
        game.Start();
        game.Launch();
        game.Hit("b1");
        game.Hit("b2");
        game.Hit("b3");
        // GameScene.Press is called directly so the loading screen is checked before any frame
        // runs; one frame later the money is saved, reported and shown, and the kill count is
        // reset.
        Assert.True(GameScene.Press("collect"));
        Assert.True(game.GM.loadingScreenObj.activeSelf);
        game.Frames(GameScene.FrameTime);
        Assert.Equal(80, game.Money);
        Assert.Contains("Social: score 80 reported to " + GPGSIds.leaderboard_money, game.Log);
        Assert.Equal("80 $", game.GM.moneyTxt.text);
        Assert.False(game.GM.loadingScreenObj.activeSelf);
        Assert.Equal("0", game.Kills);
    }

    [Fact]
    public void Offline_earnings_show_tier_amount_times_minutes_and_collect_adds_them()
    {
        // 120 minutes at level 3 gives 156, that is 1.3 per minute.
        game.Sql("UPDATE Time SET LastVisit = @value", Game.MinutesAgo(120));
        PlayerPrefs.SetInt("offlineEarnLvl", 3);
        game.Start();
        Assert.True(game.GM.OfflineEarningpanel.activeSelf);
        Assert.Equal("+156$", game.GM.offlineEarningMoneyTxt.text);
        game.Press("offline-collect");
        Assert.False(game.GM.OfflineEarningpanel.activeSelf);
        Assert.Equal(156, game.GM.qurrentmoney);
        Assert.Equal(156, game.Money);
    }

    [Fact]
    public void Upgrades_are_bought_saved_and_shown()
    {
        game.Sql("UPDATE Money SET amount = @value", 1000);
        game.Start();
        game.Press("distance");
        game.Press("strength");
        game.Press("offline");
        var gm = game.GM;
        // Each press pays the price shown at start: 40, then 50, then 50.
        Assert.Equal(1000 - 40 - 50 - 50, game.Money);
        Assert.Equal((3, 2, 2), (PlayerPrefs.GetInt("lengthlvl", 0), PlayerPrefs.GetInt("strengthlvl", 0), PlayerPrefs.GetInt("offlineEarnLvl", 0)));
        Assert.Equal(new[] { "35", "60 $", "4", "70 $", "+$1.2/min", "150 $" },
            new[] { gm.BtnDistanceTxt.text, gm.LenpriceTxt.text, gm.BtnStrengthTxt.text, gm.StrengthpriceTxt.text, gm.BtnOfflineTxt.text, gm.offlineEarnPriceTxt.text });
    }

    [Fact]
    public void Settings_open_and_close_vibrate_toggles_and_restart_clears_the_prefs()
    {
        game.Start();
        var gm = game.GM;
        game.Press("settings");
        Assert.True(gm.UiPanel.activeSelf);
        game.Press("vibrate");
        // A vibrate pref of 1 pairs with the No image; the next check reads with a default of 1,
        // so a 0 proves the value was written.
        Assert.Equal((gm.vibrateImageNo, 1), (gm.vibrateBtn.GetComponent<UnityEngine.UI.Image>().sprite, PlayerPrefs.GetInt("vibrate", 0)));
        game.Press("vibrate");
        Assert.Equal((gm.vibrateImageYes, 0), (gm.vibrateBtn.GetComponent<UnityEngine.UI.Image>().sprite, PlayerPrefs.GetInt("vibrate", 1)));
        // Restart clears every pref, so the -1 default comes back.
        game.Press("restart");
        Assert.Equal(-1, PlayerPrefs.GetInt("vibrate", -1));
        game.Press("settings");
        Assert.False(gm.UiPanel.activeSelf);
    }

    [Fact]
    public void Remove_ads_paid_stops_the_interstitials()
    {
        game.Start();
        game.Press("settings");
        Store.paid = true;
        game.Press("remove-ads");
        Assert.Equal("false", PlayerPrefs.GetString("ads", "true"));
        Assert.Equal(0, game.Interstitials());
    }

    [Fact]
    public void Remove_ads_unpaid_fails_and_the_interstitials_stay()
    {
        game.Start();
        game.Press("settings");
        game.Press("remove-ads");
        Assert.Contains("purchase of remove_ads failed", game.Log);
        // Without payment, some but not all of 100 game overs show an interstitial.
        Assert.InRange(game.Interstitials(), 1, 99);
    }

    [Fact]
    public void Play_Games_buttons_show_the_collected_money_and_its_achievement()
    {
        // RunOut scores nothing, so collect reports the saved 5500 unchanged, which is inside the
        // 5000 achievement's range.
        game.Sql("UPDATE Money SET amount = @value", 5500);
        game.Start();
        game.RunOut();
        game.Press("collect");
        game.Press("achievements");
        game.Press("leaderboard");
        Assert.Contains(GPGSIds.achievement_5000 + " 100%", game.Log);
        Assert.Contains(GPGSIds.leaderboard_money + " 5500", game.Log);
    }
}
