/*
 * Plays claw rounds in the main scene with remote keys. It checks the coins spent, the claw's
 * path, dolls caught in the chute, refreshing the dolls, buying coins, the chute's point counter
 * and the claw effect. Most tests first run 5.1 seconds so the start-up wall has dropped before
 * any key. RoundEnd steps until the menu returns and keeps the claw's lowest height, which shows
 * how far it descended. Some tests move dolls or objects straight into the chute instead of
 * steering the claw there.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
    const KeyCode Ok = KeyCode.Return, Back = KeyCode.Escape, Left = KeyCode.LeftArrow, Right = KeyCode.RightArrow;
    /// <summary>
    /// The chute's local point. The claw's end position is checked against the same x -4.5 and z
    /// 4.5.
    /// </summary>
    static readonly Vector3 chute = new Vector3(-4.5f, 4, 4.5f);

    // Steps until the menu is back, and gives the claw's lowest height on the way.
    static float RoundEnd(MainScene main)
    {
        float lowest = main.zhua.transform.localPosition.y;
        // The loop ends when the menu is shown again, capped at 900 frames.
        for (int frame = 0; frame < 900 && !main.btnObj.gameObject.activeSelf; frame++)
        {
            EngineLoop.Step();
            lowest = Math.Min(lowest, main.zhua.transform.localPosition.y);
        }
        return lowest;
    }

    [Fact]
    public void OkOnStartSpendsACoinArrowsSteerAndThreeOksDropTheClawToTheChuteAndBack()
    {
        using (Play play = new Play())
        {
            MainScene main = play.Main;
            play.Run(5.1f);
            // Ok on the preselected start spends one coin, taking 20 to 19. The show line is
            // removed so the two sounds can be matched as adjacent lines.
            play.Press(Ok);
            Assert.Equal("19", main.daiBiText.text);
            Assert.Contains("[sound] UIMusic\n[sound] coinMusic", play.Screen.Replace("[show] hongxian\n", ""));
            Assert.True(main.hongxian.activeSelf && main.dir.activeSelf && main.daojishiImg.gameObject.activeSelf);
            Assert.Equal("20", main.daojishiText.text);
            Assert.False(main.btnObj.gameObject.activeSelf);
            Assert.Equal(1, main.toubiImg.childCount);
            play.Run(0.5f);
            Assert.Equal(0, main.toubiImg.childCount);

            // Fifteen Left presses push the claw to x -5.2, where it stops, and the box follows it
            // to the same x.
            for (int i = 0; i < 15; i++) play.Press(Left);
            Assert.InRange(main.zhua.transform.localPosition.x, -5.21f, -5.19f);
            Assert.Equal(main.zhua.transform.localPosition.x, main.Hezi.transform.localPosition.x);
            play.Press(KeyCode.UpArrow);
            Assert.Equal(0.4f, main.Tiegun.transform.localPosition.z);

            play.Press(Ok, Ok, Ok);
            // A lowest height near 37.8 means the claw fell from 45 with nothing under it to stop
            // it.
            Assert.InRange(RoundEnd(main), 37.6f, 38f);
            Assert.Contains("[anim] zhuazi: pick\n[activity] gameChapterReport(481, 1)", play.Screen);
            Vector3 end = main.zhua.transform.localPosition;
            Assert.Equal(-4.5f, end.x);
            Assert.Equal(45f, end.y);
            Assert.True(end.z >= 4.5f);

            // The next round costs another coin, leaving 18.
            play.Press(Ok);
            Assert.Equal("18", main.daiBiText.text);
        }
    }

    [Fact]
    public void TheCountdownPassingZeroDropsTheClaw()
    {
        using (Play play = new Play())
        {
            play.Run(5.1f);
            play.Press(Ok);
            // After 20.5 seconds the countdown has not yet passed zero, so the claw is still at
            // 45. The next 0.6 seconds cross zero and start the drop.
            play.Run(20.5f);
            Assert.Equal(45f, play.Main.zhua.transform.localPosition.y);
            play.Run(0.6f);
            Assert.Contains("[text] daojishiText: 0\n", play.Screen);
            Assert.Contains("[anim] zhuazi: down", play.Screen);
            Assert.False(play.Main.daojishiImg.gameObject.activeSelf);
            Assert.True(play.Main.zhua.transform.localPosition.y < 45);
        }
    }

    [Fact]
    public void OverADollTheClawClosesWhereItsTriggerMeetsIt()
    {
        using (Play play = new Play())
        {
            play.Run(5.1f);
            // A doll placed under the claw's path stops the descent higher than the empty drop,
            // between 38.5 and 41.
            play.Main.WawaList.GetChild(0).localPosition = new Vector3(0, 8, 0);
            play.Press(Ok, Ok, Ok, Ok);
            Assert.InRange(RoundEnd(play.Main), 38.5f, 41f);
        }
    }

    [Fact]
    public void ADollInTheChuteIsCaughtShownInThePopupAndRemovedAtTheBottom()
    {
        using (Play play = new Play())
        {
            MainScene main = play.Main;
            play.Run(5.1f);
            Transform[] dolls = main.WawaList.Cast<Transform>().ToArray();
            Transform first = dolls[0];
            int firstId = first.GetComponent<DestroyWawa>().id;
            Transform second = dolls.First(d => d.GetComponent<DestroyWawa>().id != firstId);
            string secondName = GameConfigure.dollData.getDollInfoForID(second.GetComponent<DestroyWawa>().id + "").Doll_name;

            // A doll 2 above the chute is caught without being removed, so 6 dolls remain. The
            // useRoleReport id is the doll id plus 421.
            first.localPosition = chute + new Vector3(0, 2, 0);
            play.Run(0.1f);
            Assert.Contains("[activity] useRoleReport(1, " + (firstId + 421) + ")", play.Screen);
            Assert.Contains("[activity] gameChapterReport(481, 2)\n[activity] eventReport(59, 0, 2)\n[sound] getMusic", play.Screen);
            ZhuazhuwawaTanchuang popup = main.ZhuazhuWawaTanchuang.GetComponentInChildren<ZhuazhuwawaTanchuang>();
            Assert.Equal("恭喜你，抓住了" + GameConfigure.dollData.getDollInfoForID(firstId + "").Doll_name, popup.ZhuazhuwawaTanchuangText.text);
            Assert.Equal(firstId + "", popup.ZhuazhuWawaTanchuangIcon.sprite.name);
            Assert.Equal(new[] { firstId }, GameInfomation.wawaIdList);
            Assert.Equal(6, main.WawaList.childCount);
            // Moving the doll into the chute itself removes it, leaving 5.
            first.localPosition = chute;
            play.Run(0.1f);
            Assert.Equal(5, main.WawaList.childCount);

            // A second catch reuses the single popup with the new name, and 4 dolls remain.
            second.localPosition = chute;
            play.Run(2);
            Assert.Equal(1, main.ZhuazhuWawaTanchuang.transform.childCount);
            Assert.Equal("恭喜你，抓住了" + secondName, popup.ZhuazhuwawaTanchuangText.text);
            Assert.Equal(4, main.WawaList.childCount);

            // Ok closes the popup and clears the caught-id list.
            play.Press(Ok);
            Assert.Equal(0, main.ZhuazhuWawaTanchuang.transform.childCount);
            Assert.Empty(GameInfomation.wawaIdList);
        }
    }

    [Fact]
    public void RefreshSpendsThreeCoinsAndReplacesTheDollsOrOpensTheBuyDialog()
    {
        using (Play play = new Play())
        {
            MainScene main = play.Main;
            play.Run(5.1f);
            Transform[] before = main.WawaList.Cast<Transform>().ToArray();
            // Right selects refresh, and it costs 3 coins (20 to 17), shown as three coin images
            // once the wall is up.
            play.Press(Right, Ok, Ok);
            Assert.Equal("17", main.daiBiText.text);
            Assert.True(main.wall.activeSelf);
            play.Run(0.2f);
            Assert.Equal(3, main.toubiImg.childCount);
            Assert.Equal(before.Length, main.WawaList.childCount);
            // The doll count stays the same, but none of the old dolls remain.
            Assert.DoesNotContain(main.WawaList.Cast<Transform>(), before.Contains);
            play.Run(5);
            Assert.False(main.wall.activeSelf);
        }
        // With only 2 coins, refresh opens the buy dialog and the coins stay at 2.
        using (Play play = new Play(prefs: () => PlayerPrefs.SetInt("daiBi", 2)))
        {
            play.Run(5.1f);
            play.Press(Right, Ok, Ok);
            Assert.True(play.Main.JinBiGoumai.gameObject.activeSelf);
            Assert.Equal("2", play.Main.daiBiText.text);
            Assert.Contains("[activity] eventReport(58, 0, 0)", play.Screen);
        }
    }

    [Fact]
    public void WithoutCoinsStartOpensTheBuyDialogWhosePaymentIsAnsweredUnpaid()
    {
        // With 0 coins, Ok on start opens the buy dialog.
        using (Play play = new Play(prefs: () => PlayerPrefs.SetInt("daiBi", 0)))
        {
            BtnChangeTool buy = play.Main.JinBiGoumai;
            play.Run(5.1f);
            play.Press(Ok);
            Assert.True(buy.gameObject.activeSelf);
            // Three Ok presses send the payment. answerPaid is false, so the reply is unpaid: a
            // failure message shows, the dialog closes and the coins stay at 0.
            play.Press(Ok, Ok, Ok);
            Assert.Contains("[activity] NordevelPay(6, 56C币, 1, )\n[activity] eventReport(58, 0, 1)", play.Screen);
            play.Run(0.1f);
            Assert.Contains("[text] ChangeText(Clone): 充值失败！", play.Screen);
            Assert.False(buy.gameObject.activeSelf);
            Assert.Equal("0", play.Main.daiBiText.text);

            // The same keys again leave the dialog closed, and the payment call appears exactly
            // once in all the output.
            play.Press(Ok, Right, Ok, Ok, Ok);
            Assert.False(buy.gameObject.activeSelf);
            Assert.Single(play.Screen.Split("NordevelPay").Skip(1));
        }
    }

    [Fact]
    public void GetCoinsPaysForTheChosenAmountAndOnlyATestMakesItPaid()
    {
        using (Play play = new Play())
        {
            BtnChangeTool panel = play.Main.JinBIHuoqu;
            play.Run(5.1f);
            // Left then Ok opens the coin panel, and Right, Ok, Ok pays for the chosen amount.
            play.Press(Left, Ok);
            Assert.True(panel.gameObject.activeSelf);
            play.Press(Right, Ok, Ok);
            Assert.Contains("[activity] NordevelPay(6, 56C币, 1, )\n[activity] eventReport(58, 0, 1)\n[activity] eventReport(61, 0, 1)", play.Screen);
            play.Run(0.1f);
            Assert.Contains("充值失败！", play.Screen);
            Assert.False(panel.gameObject.activeSelf);

            play.Press(Ok, Back);
            Assert.False(panel.gameObject.activeSelf);

            // With answerPaid true, the payment succeeds and adds 1 coin, giving 21 on screen and
            // in PlayerPrefs.
            AndroidJavaObject.answerPaid = true;
            play.Press(Ok, Left, Ok, Ok);
            play.Run(0.1f);
            Assert.Contains("[text] ChangeText(Clone): 充值成功！", play.Screen);
            Assert.Equal("21", play.Main.daiBiText.text);
            Assert.Equal(21, PlayerPrefs.GetInt("daiBi"));
            Assert.Contains("[activity] paymentReport(1, 1, 1, 481)", play.Screen);
            Assert.Contains("[activity] currencyReport(充值, 18, 1)", play.Screen);
        }
    }

    [Fact]
    public void EveryThirdEntryIntoTheChuteIsAPointThatOutlastsARestart()
    {
        using (Play play = new Play())
        {
            Transform chute = GameObject.Find("Dongkou").transform;
            Transform thing = new GameObject("thing").AddComponent<BoxCollider>().transform;
            // Seven entries count as two points, since only every third one scores. The count is
            // saved, so it survives a scene reload.
            for (int i = 0; i < 7; i++)
            {
                thing.position = chute.position;
                play.Run(0.1f);
                thing.position = Vector3.zero;
                play.Run(0.1f);
            }
            Assert.Equal("2", chute.GetComponent<jifen>().jifenText.text);
            Assert.Equal(2, PlayerPrefs.GetInt("jifen"));

            UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
            play.Run(0.1f);
            Assert.Equal("2", GameObject.Find("Dongkou").GetComponent<jifen>().jifenText.text);
        }
    }

    [Fact]
    public void TheClawEffectShowsWhileTheCubeIsInTheClawAndHidesASecondAfterItLeaves()
    {
        using (Play play = new Play())
        {
            GameObject effect = play.Main.teXiao;
            // With the claw 0.9 above the cube, the cube is inside the claw and the effect shows.
            // After the claw moves away, the effect is still on at 0.9 seconds and off by 1.1
            // seconds.
            play.Main.zhua.transform.localPosition = play.Main.cube.transform.localPosition + new Vector3(0, 0.9f, 0);
            play.Run(0.1f);
            Assert.True(effect.activeSelf);
            play.Main.zhua.transform.localPosition = new Vector3(0, 45, 0);
            play.Run(0.9f);
            Assert.True(effect.activeSelf);
            play.Run(0.2f);
            Assert.False(effect.activeSelf);
        }
    }

    [Fact]
    public void TheChuteLogsTheClawEnteringItAndNothingElse()
    {
        using (Play play = new Play())
        {
            Transform chute = GameObject.Find("Dongkou").transform;
            // A plain object entering the chute prints nothing, while the claw entering prints the
            // log line.
            new GameObject("thing").AddComponent<BoxCollider>().transform.position = chute.position;
            play.Run(0.1f);
            Assert.DoesNotContain("[log] 12313", play.Screen);
            play.Main.zhua.transform.position = chute.position;
            play.Run(0.1f);
            Assert.Contains("[log] 12313", play.Screen);
        }
    }
}
