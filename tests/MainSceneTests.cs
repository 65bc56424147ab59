/*
 * Checks the main scene's start-up, daily sign-in, timed rewards, menu arrows, exit dialog and
 * coin countdown. Each test drives a Play with remote keys and reads UI state, saved PlayerPrefs
 * and the printed screen lines. Preferences are set in the prefs callback before the scene loads,
 * so the scene reads them on its first frame. Offered forces the hour and minute by reflection and
 * reruns the reward check, giving a yes or no for any time. Tests with several Play blocks get a
 * fresh world for each one.
 */
using System;
using UnityEngine;
using Xunit;

public class MainSceneTests
{
    /// <summary>
    /// Names for the remote buttons the scene listens to.
    /// </summary>
    const KeyCode Ok = KeyCode.Return, Back = KeyCode.Escape, Left = KeyCode.LeftArrow, Right = KeyCode.RightArrow;

    [Fact]
    public void StartUpLoadsTablesPlaysMusicShowsCoinsSpawnsDollsThenDropsWallAndReports()
    {
        using (Play play = new Play(rewardsTaken: false))
        {
            // At 4.9 seconds the wall is still up. A further 0.2 seconds pass its drop, and the
            // start report appears only after 5 more seconds.
            play.Run(4.9f);
            Assert.Contains("[sound] backgroundMusic", play.Screen);
            Assert.Equal("20", play.Main.daiBiText.text);
            Assert.Equal("x20", play.Main.jinbiText.text);
            // The doll count is taken from catcher "1" in the loaded table, so this also shows the
            // tables were read.
            Assert.Equal(GameConfigure.catcherData.getCatcherInfoForID("1").Catcher_number, play.Main.WawaList.childCount);
            Assert.True(play.Main.wall.activeSelf);
            play.Run(0.2f);
            Assert.False(play.Main.wall.activeSelf);
            Assert.DoesNotContain("gameStartReport", play.Screen);
            play.Run(5);
            // The report carries the 20 coins held at that moment.
            Assert.Contains("[activity] gameStartReport(20, 0, 0)", play.Screen);
        }
    }

    [Fact]
    public void DailySignInClaimsThreeCoinsOnceADayAndThirtyOnTheSeventh()
    {
        // The last sign-in is dated yesterday with 2 days claimed, so today is the third claim:
        // image 1 shows, image 2 not yet, and the marker sits on entry 2.
        using (Play play = new Play(rewardsTaken: false, prefs: () => { Play.SetDay(DateTime.Now.AddDays(-1)); PlayerPrefs.SetInt("ndailyNum", 2); }))
        {
            play.Run(0.1f);
            Assert.True(play.Main.MeiriDenglu.activeSelf);
            Assert.True(play.Main.MeiriDengluImg[1].gameObject.activeSelf);
            Assert.False(play.Main.MeiriDengluImg[2].gameObject.activeSelf);
            Assert.Equal(play.Main.MeiriDengluPlayImgList[2].transform.localPosition, play.Main.MeiriDengluPlayImg.transform.localPosition);

            // Ok claims the reward: the coins go from 20 to 23 and the counter from 2 to 3, both
            // saved to PlayerPrefs.
            play.Press(Ok);
            Assert.False(play.Main.MeiriDenglu.activeSelf);
            Assert.Contains("成功领取3C币！", play.Screen);
            Assert.Equal("23", play.Main.daiBiText.text);
            Assert.Equal(23, PlayerPrefs.GetInt("daiBi"));
            Assert.Equal(3, PlayerPrefs.GetInt("ndailyNum"));

            // Reloading the scene on the same day must not show the panel again, because the claim
            // is already stored.
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
            play.Run(0.1f);
            Assert.False(play.Main.MeiriDenglu.activeSelf);
        }
        // With 6 days claimed, the seventh-day image shows. Ok pays 30, so the coins go from 20 to
        // 50 and the counter wraps to 0.
        using (Play play = new Play(rewardsTaken: false, prefs: () => { Play.SetDay(DateTime.Now.AddDays(-1)); PlayerPrefs.SetInt("ndailyNum", 6); }))
        {
            play.Run(0.1f);
            Assert.True(play.Main.MeiriDengluPlayImg7.gameObject.activeSelf);
            play.Press(Ok);
            Assert.Contains("成功领取30C币！", play.Screen);
            Assert.Equal("50", play.Main.daiBiText.text);
            Assert.Equal(0, PlayerPrefs.GetInt("ndailyNum"));
        }
    }

    /// <summary>
    /// Hides the panel first, so a panel still open from an earlier call cannot make the result
    /// true.
    /// </summary>
    static bool Offered(MainScene main, int hour, int minute)
    {
        main.JinBILingqu.SetActive(false);
        Play.Set(main, "mHour", hour);
        Play.Set(main, "mMinute", minute);
        main.JinbiLingqu();
        return main.JinBILingqu.activeSelf;
    }

    [Fact]
    public void TimedRewardIsOfferedInItsPeriodsAndClaimedOncePerPeriodAndDay()
    {
        // Only noon is unclaimed here, since the default Play marks the other periods taken.
        using (Play play = new Play(prefs: () => PlayerPrefs.SetInt("mnoon", 0)))
        {
            play.Run(0.1f);
            MainScene main = play.Main;
            // Both edges are inside the period: 11:30 and 13:30 offer the reward, while 11:29 and
            // 13:31 do not. 17:30 falls in a period already taken, so nothing shows.
            Assert.False(Offered(main, 11, 29));
            Assert.False(Offered(main, 13, 31));
            Assert.False(Offered(main, 17, 30));
            Assert.True(Offered(main, 13, 30));
            Assert.True(Offered(main, 11, 30));
            Assert.Equal("中午：11:30-13:30", main.JinBILingquTime.text);

            // Claiming needs two Ok presses, because the panel stays open after the first.
            play.Press(Ok);
            Assert.True(main.JinBILingqu.activeSelf);
            play.Press(Ok);
            Assert.False(main.JinBILingqu.activeSelf);
            Assert.Contains("成功领取5C币！", play.Screen);
            Assert.Equal("25", main.daiBiText.text);
            Assert.Equal(1, PlayerPrefs.GetInt("mnoon"));

            // GetNowTime rereads the stored claims, and since noon is now taken, 12:00 offers
            // nothing.
            main.GetNowTime();
            Assert.False(Offered(main, 12, 0));
        }
        using (Play play = new Play(prefs: () => { PlayerPrefs.SetInt("mafternoon", 0); PlayerPrefs.SetInt("mevening", 0); }))
        {
            play.Run(0.1f);
            // 19:30 is the last minute of the evening period and 20:30 the first of the night one.
            // 22:31 lies past the night period's end.
            Assert.True(Offered(play.Main, 19, 30));
            Assert.Equal("晚上：17:30-19:30", play.Main.JinBILingquTime.text);
            Assert.True(Offered(play.Main, 20, 30));
            Assert.Equal("夜间：20:30-22:30", play.Main.JinBILingquTime.text);
            Assert.False(Offered(play.Main, 22, 31));
        }
        // A new day's first start, outside the periods, then the check at a round's end: yesterday's claims are gone.
        using (Play play = new Play(prefs: () => Play.SetDay(DateTime.Now.AddDays(-1))))
        {
            // The prefs callback runs after the defaults, so every claim flag is 1 but dated
            // yesterday.
            play.Run(0.1f);
            play.Main.GetNowTime();
            Assert.True(Offered(play.Main, 12, 0));
        }
    }

    [Fact]
    public void ArrowsMoveTheMenuFrameOverShownEnabledButtonsWithoutWrapping()
    {
        using (Play play = new Play())
        {
            // The menu frame starts on button 1. Two Rights stop at 2 and three Lefts stop at 0,
            // because there is no wrap-around.
            play.Run(0.1f);
            BtnChangeTool menu = play.Main.btnObj;
            Assert.Equal(1, menu.currentNum);
            play.Press(Right, Right);
            Assert.Equal(2, menu.currentNum);
            Assert.Equal(menu.btns[2].transform.localPosition, menu.kuang.transform.localPosition);
            play.Press(Left, Left, Left);
            Assert.Equal(0, menu.currentNum);
            Assert.Equal(menu.btns[0].transform.localPosition, menu.kuang.transform.localPosition);

            // After huiBtn(1), Right from 0 lands on 2 and skips button 1. With button 0 then
            // hidden, Left from 2 has nowhere to go and stays put.
            menu.huiBtn(1);
            play.Press(Right);
            Assert.Equal(2, menu.currentNum);
            menu.btns[0].gameObject.SetActive(false);
            play.Press(Left);
            Assert.Equal(2, menu.currentNum);
        }
    }

    [Fact]
    public void BackOpensAndClosesTheExitDialogWhoseExitReportsAndQuits()
    {
        using (Play play = new Play())
        {
            // 5.1 seconds gets past the start-up wall before any key is pressed.
            play.Run(5.1f);
            play.Press(Back);
            Assert.True(play.Main.ExitObj.gameObject.activeSelf);
            play.Press(Back);
            Assert.False(play.Main.ExitObj.gameObject.activeSelf);

            // Right moves to the dialog's other choice, and Ok there only closes it. Left then Ok
            // picks exit, which reports and sets quit.
            play.Press(Back, Right, Ok);
            Assert.False(play.Main.ExitObj.gameObject.activeSelf);
            Assert.False(EngineLoop.quit);

            play.Press(Back, Left, Ok);
            Assert.Contains("[activity] exitReport()", play.Screen);
            Assert.True(EngineLoop.quit);
        }
    }

    [Fact]
    public void BelowTwentyCoinsTheCountdownAddsACoinEveryThreeMinutes()
    {
        // 18 coins is below 20, so the countdown shows and starts at 03:00.
        using (Play play = new Play(prefs: () => PlayerPrefs.SetInt("daiBi", 18)))
        {
            play.Run(0.1f);
            Assert.True(play.Main.Time.gameObject.activeSelf);
            Assert.Equal("03:00", play.Main.Time.text);
            // After 180.1 seconds the timer reaches 00:00 and adds one coin, taking 18 to 19; the
            // report carries the old count 18 and the amount 1. The timer then restarts at 03:00.
            play.Run(179.5f);
            Assert.Equal("00:01", play.Main.Time.text);
            play.Run(0.6f);
            Assert.Contains("[text] Time: 00:00", play.Screen);
            Assert.Equal("19", play.Main.daiBiText.text);
            Assert.Equal("03:00", play.Main.Time.text);
            Assert.Contains("[activity] currencyReport(自动回复, 18, 1)", play.Screen);
            Assert.Equal(19, PlayerPrefs.GetInt("daiBi"));
            // A second full period reaches 20 coins, where the counter shows x20 and the timer
            // hides.
            play.Run(180);
            Assert.Equal("x20", play.Main.jinbiText.text);
            Assert.False(play.Main.Time.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ReportsOfStartUpSignInAndTimedRewardReachTheActivity()
    {
        using (Play play = new Play(rewardsTaken: false, prefs: () => { Play.SetDay(DateTime.Now.AddDays(-1)); PlayerPrefs.SetInt("ndailyNum", 1); }))
        {
            // Ok claims the sign-in, and the assertions pin the exact order and arguments of each
            // report.
            play.Run(0.1f);
            Assert.Contains("[activity] eventReport(66, 0, 0)", play.Screen);
            play.Press(Ok);
            Assert.Contains("[activity] currencyReport(签到领取, 18, 3)", play.Screen);
            Assert.Contains("[activity] eventReport(67, 0, 1)\n[activity] eventReport(67, 0, 2)", play.Screen);

            // Later checks look only at lines printed after this point.
            Func<string> after = play.Mark();
            // The afternoon and evening periods are marked taken and the instance's noon flag is
            // cleared, so 12:00 offers the noon reward.
            PlayerPrefs.SetInt("mafternoon", 1);
            PlayerPrefs.SetInt("mevening", 1);
            Play.Set(play.Main, "nnoon", 0);
            Assert.True(Offered(play.Main, 12, 0));
            play.Press(Ok, Ok);
            Assert.Contains("[activity] eventReport(63, 0, 0)", after());
            Assert.Contains("[activity] currencyReport(时段领取, 18, 5)", after());
            Assert.Contains("[activity] eventReport(63, 0, 1)\n[activity] eventReport(63, 0, 2)", after());
            play.Run(10);
            // The start report shows 28 coins: 20, plus 3 from the sign-in, plus 5 from the timed
            // reward.
            Assert.Contains("[activity] gameStartReport(28, 0, 0)", play.Screen);
        }
    }
}
