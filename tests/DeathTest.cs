/*
 * Tests of dying, continuing and the end of the game, run through the death and game over panels
 * while the clock's fields are set directly to bring a change of hour in the next frames.
 */
using UnityEngine;
using Xunit;

public class DeathTest : GameTest
{
    [Fact]
    public void DeathShowsThePanelAndContinuesAtHomeAtEightWithFullBlood()
    {
        GoOut();
        Give(905);
        Home.Hour = 14;
        Home.HourTime = 100;
        Wait(0.05f);
        PlayerInformation.instance.Blood = 0;
        // The frames let the game react to the empty blood before the death checks.
        Wait(0.05f);
        Assert.True(Player.instance.IsDead);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerDead"));
        Assert.True(Host.Find("Canvas/Dead/DeadPanel").activeSelf);
        Assert.False(Host.Find("Canvas/Controls/Reload").activeSelf);
        Assert.Equal("你被僵尸打死了", Text("Canvas/Dead/DeadPanel/DeadText"));
        Send("Canvas/Dead", "Continue");
        Wait(2.1f);
        Assert.False(Player.instance.IsDead);
        Assert.False(Home.IsOut);
        Assert.Equal(8, Home.Clock);
        Assert.True(Home.HomeTimeStart);
        Assert.False(Host.Find("Canvas/Dead/PlayGame").activeSelf);
        Assert.Equal("100", Text("Canvas/Status/BloodText"));
        Assert.Equal(Home.In.position, Host.Find(PlayerPath).transform.position);
        // The item given before dying is still in the bag after continuing.
        Assert.Equal(1, BagCount(905));
        // 54 more seconds move the clock from 8 to 9.
        Wait(54);
        Assert.Equal(9, Home.Clock);
        NoErrors();
    }

    [Fact]
    public void GameOverShowsKillsAndDeathsAndFadesIn()
    {
        PlayerPrefs.SetInt("KillZombleNum", 12);
        PlayerPrefs.SetInt("PlayerDead", 3);
        Engine.PressKey(KeyCode.G);
        Wait(1);
        Assert.True(Host.Find("Canvas/GameOver/Image").activeSelf);
        Assert.Equal("消灭僵尸:12         死亡次数:3", Text("Canvas/GameOver/Image/Text"));
        // One second after G the fade has started but its alpha has not passed 155 of 255.
        Assert.InRange(Get<UnityEngine.UI.Image>("Canvas/GameOver/Image").color.a, 0.01f, 155f / 255f);
        Assert.False(Host.Find("Canvas/Dead/PlayGame").activeSelf);
        Assert.False(Host.Find("Canvas/Controls/Knife").activeSelf);
        NoErrors();
    }

    [Fact]
    public void TheLastDayEndsWhenEveryZombieIsDead()
    {
        Send("Canvas/Dead", "StartGame");
        // 49 days of 24 hours plus 8 is hour 1184.
        Home.Hour = 49 * 24 + 8;
        Home.HourTime = 100;
        ItemMapController.instance.ZombieStartNowNum = 0;
        Wait(0.05f);
        Assert.False(Home.GameOvera);
        Home.HourTime = 100;
        Wait(0.05f);
        // The game ends only after the second hour change, not at the first one.
        Assert.True(Home.GameOvera);
        Assert.True(GameOver.Instance.GameOverbool);
    }
}
