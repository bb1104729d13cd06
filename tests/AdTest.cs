/*
 * Tests of the ad panel, driven by messages sent to the player information object. The time an ad
 * started is faked in the "AdTime" save entry as "minute,second", and the tests check the money,
 * bag, player fields and texts that each reward leaves behind. Watch writes the current minute
 * minus one into that entry before it asks for the reward.
 */
using System;
using UnityEngine;
using Xunit;

public class AdTest : GameTest
{
    const string Info = "Canvas/PlayerInformation";

    // The reward chosen, then its ad watched for as long as the rule asks.
    static void Watch(int reward)
    {
        Send(Info, "ChangeAdItemindex", reward.ToString());
        PlayerPrefs.SetString("AdTime", (DateTime.Now.Minute - 1) + "," + DateTime.Now.Second);
        Send(Info, "GetAdItema");
    }

    [Fact]
    public void TheRewardIsGivenAfterFifteenSeconds()
    {
        // The world starts with NotReachable; the panel needs a reachable network to open, while
        // the offline case is checked in EachRewardAndOffline.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Send(Info, "OpenAD");
        Assert.True(Host.Find("Canvas/Ad/好的").activeSelf);
        Send(Info, "ADOk");
        Assert.True(Host.Find("Canvas/Ad/奖励按钮").activeSelf);
        Send(Info, "ChangeAdItemindex", "1");
        Assert.True(Host.Find("Canvas/Ad/GetAdItem").activeSelf);
        Assert.Contains("admob: a rewarded ad would show here", Engine.Logs);
        DateTime now = DateTime.Now;
        // A start time equal to now means no time has passed, so the reward is refused and the
        // money stays "0".
        PlayerPrefs.SetString("AdTime", now.Minute + "," + now.Second);
        Send(Info, "GetAdItema");
        Assert.Equal("获得奖励失败", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal("0", Text("UIRoot/Money"));
        // started 59 minutes ago, in the hour before
        Send(Info, "ChangeAdItemindex", "1");
        PlayerPrefs.SetString("AdTime", (now.Minute + 1) % 60 + "," + now.Second);
        Send(Info, "GetAdItema");
        Assert.Equal("500", Text("UIRoot/Money"));
        Assert.False(Host.Find("Canvas/Ad").activeSelf);
        Assert.False(Host.Find("Canvas/AdButton").activeSelf);
        // 60.1 seconds is 3005 frames; the ad button is back by then.
        Wait(60.1f);
        Assert.True(Host.Find("Canvas/AdButton").activeSelf);
        NoErrors();
    }

    [Fact]
    public void EachRewardAndOffline()
    {
        Send(Info, "OpenAD");
        Assert.Equal("当前设备未联网", Text("UIRoot/SetUp/ItemText"));
        Assert.False(Host.Find("Canvas/Ad").activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // Reward 2 adds five items split between 905 and 906.
        Watch(2);
        Assert.Equal(5, BagCount(905) + BagCount(906));
        Watch(4);
        Assert.Equal("你没有使用任何枪,奖励自动转为500金币", Text("UIRoot/SetUp/ItemText"));
        // With player id 1003, reward 4 gives five of item 102 instead of the text shown without a
        // gun.
        Player.instance.id = 1003;
        Watch(4);
        Assert.Equal(5, BagCount(102));
        Player.instance.StartAiMBotCool = true;
        Watch(5);
        Assert.Equal(-3, Player.instance.AimNum);
        Assert.False(Player.instance.StartAiMBotCool);
        NoErrors();
    }

    [Fact]
    public void GettingAGunPassesThreeHoursAndRestores()
    {
        Send("Canvas/Dead", "StartGame");
        PlayerInformation.instance.Blood = 20;
        PlayerInformation.instance.Strength = 20;
        Send("UIRoot/Bag", "Getgun");
        Assert.Equal(11, Home.Hour);
        Assert.Equal(100.1f, PlayerInformation.instance.Blood);
        Assert.Equal(100.1f, PlayerInformation.instance.Strength);
        Assert.NotEqual(0, Get<MyItem>(BagCell(0, 1)).id);
        Assert.Equal("1", PlayerPrefs.GetString("Item" + Get<MyItem>(BagCell(0, 1)).id).Split(',')[1]);
        NoErrors();
    }
}
