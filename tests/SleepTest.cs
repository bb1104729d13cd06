/*
 * Tests the bed. At night, sleeping ends the day at 8 o'clock with blood and strength restored, a
 * gift, and the zombies' odds shown and then carried onto the map's zombies. By day the bed
 * refuses. The blood regained depends on the hour slept. SleepTillMorning drives the shared
 * sequence.
 */
using UnityEngine;
using Xunit;

public class SleepTest : GameTest
{
    // The bed's trigger, then its button; the zombies' choice shows and its button ends the night.
    static void SleepTillMorning()
    {
        Send("Bed", "OnTriggerEnter", PlayerPath);
        Send("Bed", "OnTriggerStay", PlayerPath);
        Assert.Equal("睡觉?", Text("Canvas/Speak/SpeakText"));
        Send("Door", "GoOutOrGoHome");
        Wait(5);
        Assert.True(Host.Find("Canvas/ZombleChoiceButton").activeSelf);
        Send("Door", "ZombleChoiceZero");
        Wait(1.5f);
    }

    // Day 29 wakes into day 30, the last day of the 21–30 gift range.
    [Theory]
    [InlineData(1)]
    [InlineData(29)]
    public void SleepingAtNightBringsTheMorning(int day)
    {
        // Network reachability is set to a local network, and the test then expects the
        // interstitial-ad log line.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Send("Canvas/Dead", "StartGame");
        // Hour counts from the start of the game, so (day − 1) × 24 + 21 is 21 o'clock on the
        // given day. A HourTime of 53.99 makes the next hour begin at once.
        Home.Hour = (day - 1) * 24 + 21;
        Home.HourTime = 53.99f;
        Wait(0.1f);
        PlayerInformation.instance.Blood = 30;
        PlayerInformation.instance.Strength = 50;
        SleepTillMorning();
        Assert.Equal(day + 1, Home.Day);
        Assert.Equal(8, Home.Clock);
        Assert.Equal(100f, PlayerInformation.instance.Blood, 0);
        Assert.Equal(100f, PlayerInformation.instance.Strength, 0);
        Assert.StartsWith("获得 ", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal("第 " + (day + 1) + " 天\n僵尸的抉择:  " + ItemMapController.instance.Possibility, Text("Canvas/BlackText"));
        Assert.Contains("admob: an interstitial ad would show here", Engine.Logs);
        int odds = ItemMapController.instance.Possibility;
        Wait(60);
        Assert.True(Home.IsOut);
        Assert.Equal(odds, ItemMapController.instance.Possibility);
        Assert.Equal(odds, ItemMapController.instance.ZombieGameObjects[0].GetComponent<ZombieMoveAi>().Probably);
        NoErrors();
    }

    [Fact]
    public void ByDayTheBedSaysItIsDay()
    {
        Send("Bed", "OnTriggerEnter", PlayerPath);
        Send("Bed", "OnTriggerStay", PlayerPath);
        Assert.Equal("天亮了!", Text("Canvas/Speak/SpeakText"));
        Assert.False(Host.Find("Canvas/Speak/SpeakButton").activeSelf);
    }

    [Theory]
    [InlineData(19, 20f, 100f)]
    [InlineData(23, 10f, 85f)]
    [InlineData(3, 20f, 20f + 100f / 12f * 5)]
    public void SleepResumesBloodByTheHoursSlept(int hour, float blood, float expected)
    {
        Send("Canvas/Dead", "StartGame");
        Home.Hour = 24 + hour - 1;
        Home.HourTime = 100;
        Wait(0.05f);
        PlayerInformation.instance.Blood = blood;
        SleepTillMorning();
        Assert.Equal(expected, PlayerInformation.instance.Blood, 0);
        Assert.Equal(8, Home.Clock);
    }
}
