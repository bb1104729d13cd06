/*
 * Tests the game's start and clock: resuming a saved game, the clock held until StartGame, day and
 * night hour lengths with lighting, and the nine o'clock send-out. It also covers midnight's new
 * odds and aim-bot count, and the zombies' evening slowdown. Most tests jump to an hour by setting
 * Home.Hour and HourTime directly.
 */
using UnityEngine;
using Xunit;

public class StartTest : GameTest
{
    [Fact]
    public void ContinuedGameComesBackFromTheSave()
    {
        PlayerPrefs.SetInt("FirstPlayer", 1);
        PlayerPrefs.SetInt("Chinese", 0);
        // Hour 2 × 24 + 15 = 63 is 15 o'clock on day 3, yet the resumed game shows day 3 at 8:00.
        PlayerPrefs.SetInt("Hour", 2 * 24 + 15);
        PlayerPrefs.SetInt("Money", 700);
        PlayerPrefs.SetFloat("PlayerBlood", 40);
        PlayerPrefs.SetInt("FlashlightIndex", 2);
        PlayerPrefs.SetFloat("Flashlight2Power", 55);
        PlayerPrefs.SetInt("NullItem", 0);
        PlayerPrefs.SetString("Item905", "Item905,2");
        PlayerPrefs.SetInt("NullWarehouseItem", 0);
        PlayerPrefs.SetString("WarehouseItem1001", "WarehouseItem1001,1");
        Restart();

        Assert.Equal("The 3 Day 8:00", Text("Canvas/DayAndTime"));
        Assert.Equal("700", Text("UIRoot/Money"));
        Assert.Equal("40", Text("Canvas/Status/BloodText"));
        // A saved power of 55 is read back as 55.1.
        Assert.Equal(55.1f, PlayerInformation.instance.Power, 3);
        Assert.Equal(0, BagCount(905));
        // The bag fills from the save only after about two seconds, and the warehouse after about
        // four.
        Wait(2);
        Assert.Equal(2, BagCount(905));
        Assert.Equal("NONGFU SPRING", Get<MyItem>(BagCell(0, 1)).ItemName.text);
        Assert.Equal(0, Get<MyItem>(WarehouseCell(0, 1)).id);
        Wait(2);
        Assert.Equal("Desert Eagle", Get<MyItem>(WarehouseCell(0, 1)).ItemName.text);
        Assert.NotEqual("0", Text("UIRoot/ShopPanel/Gun1/Price"));
        NoErrors();
    }

    [Fact]
    public void ClockStandsStillUntilTheStartButton()
    {
        Wait(60);
        Assert.Equal(8, Home.Clock);
        Send("Canvas/Dead", "StartGame");
        Assert.False(Host.Find("Canvas/Dead/PlayGame").activeSelf);
        // A day hour lasts 54 seconds, so the clock shows 9 at 54.1 seconds after StartGame.
        Wait(54.1f);
        Assert.Equal(9, Home.Clock);
        Assert.Equal("第 1 天 9:00", Text("Canvas/DayAndTime"));
        NoErrors();
    }

    [Fact]
    public void HoursByDayAndNightWithLightAndFire()
    {
        Send("Canvas/Dead", "StartGame");
        Home.Hour = 18;
        Home.HourTime = 53.99f;
        Wait(0.1f);
        Assert.Equal(19, Home.Clock);
        // From 19 o'clock an hour lasts 23 seconds, the light dims to 0.4 and the home fire is
        // lit. At 8 the hour is back to 54 seconds and the fire is out.
        Assert.Equal(23f, Home.OneHourTime);
        Assert.Equal(0.4f, Home.Light1.intensity);
        Assert.True(Home.HomeFire.activeSelf);
        Wait(23);
        Assert.Equal(20, Home.Clock);
        // Hour 31 is 7 o'clock on day 2.
        Home.Hour = 31;
        Home.HourTime = 22.99f;
        Wait(0.1f);
        Assert.Equal(8, Home.Clock);
        Assert.Equal(54f, Home.OneHourTime);
        Assert.False(Home.HomeFire.activeSelf);
    }

    [Fact]
    public void NineOClockSendsOutWhoIsStillAtHome()
    {
        Send("Canvas/Dead", "StartGame");
        Wait(54.1f);
        Assert.False(Home.IsOut);
        Wait(6.5f);
        Assert.True(Home.IsOut);
        Assert.Equal(Home.Out.position, Host.Find(PlayerPath).transform.position);
        Assert.Equal(10, Home.ReTime);
        NoErrors();
    }

    [Fact]
    public void MidnightBringsNewOddsAndCountsTheAimBot()
    {
        Send("Canvas/Dead", "StartGame");
        Home.Hour = 23;
        Home.HourTime = 53.99f;
        Player.instance.AimNum = 0;
        ItemMapController.instance.Possibility = 0;
        Wait(0.1f);
        Assert.Equal(0, Home.Clock);
        Assert.InRange(ItemMapController.instance.Possibility, 30, 40);
        // Starting from −2 allows two aim-bot uses before AimNum reaches 0 and refuses.
        Assert.Equal(-2, Player.instance.AimNum);
        Assert.Contains("admob: an interstitial ad would show here", Engine.Logs);
    }

    [Fact]
    public void EveningAndTwoOClockSlowTheZombiesAndEightSpeedsThemUp()
    {
        GoOut();
        ZombieMoveAi zombie = ItemMapController.instance.ZombieGameObjects[0].GetComponent<ZombieMoveAi>();
        float speed = zombie.RunSpeed;
        Home.Hour = 19;
        Home.HourTime = 53.99f;
        Wait(0.05f);
        // Zombies run 7 slower from 19 o'clock and are back at their starting speed by 8.
        Assert.Equal(speed - 7, zombie.RunSpeed);
        Home.Hour = 31;
        Home.HourTime = 22.99f;
        Wait(0.05f);
        Assert.Equal(speed, zombie.RunSpeed);
    }
}
