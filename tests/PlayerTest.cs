/*
 * Tests the player's own controls: walking and running with the strength they spend and regain,
 * and the flashlight with its saved power. It also covers the aim-bot's choice of the nearest
 * chasing zombie, its strength cost, active time, cooldown and daily limit. Each test drives the
 * player object through Send and reads back Player and PlayerInformation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTest : GameTest
{
    [Fact]
    public void MovingTurnsAndRunningSpendsStrengthThatRestBringsBack()
    {
        Animator animator = Player.instance.Animator;
        Send(PlayerPath, "Orientation", "1,0");
        Assert.True(Player.instance.Move);
        // Walking sets the animator Speed to 1.5. Running raises it to 2.5, and StopMove drops it
        // to 0.
        Assert.Equal(1.5f, animator.GetFloat("Speed"));
        Assert.True(animator.GetBool("Move"));
        Assert.NotEqual(Quaternion.identity, Host.Find(PlayerPath).transform.rotation);
        Send(PlayerPath, "RunDown");
        Wait(0.35f);
        Assert.True(Player.instance.IsRun);
        float strength = PlayerInformation.instance.Strength;
        // Fifty direction sends 0.02 seconds apart keep the player running for about a second,
        // which must cost more than half a point of strength.
        for (int i = 0; i < 50; i++)
        {
            Send(PlayerPath, "Orientation", "1,0");
            Wait(0.02f);
        }
        Assert.Equal(2.5f, animator.GetFloat("Speed"));
        Assert.True(PlayerInformation.instance.Strength < strength - 0.5f);
        Send(PlayerPath, "StopMove");
        Assert.Equal(0f, animator.GetFloat("Speed"));
        Assert.False(animator.GetBool("Move"));
        PlayerInformation.instance.Strength = 50.5f;
        Wait(7);
        // Seven seconds of rest from 50.5 should bring strength to about 52.5, roughly 2 points
        // regained.
        Assert.InRange(PlayerInformation.instance.Strength, 52.4f, 52.6f);
        Send(PlayerPath, "RunDown");
        // Standing still at about 52.5 strength, RunDown no longer sets IsRun.
        Assert.False(Player.instance.IsRun);
        NoErrors();
    }

    [Fact]
    public void FlashlightOnAndOffWithItsPowerDrainingAndSaved()
    {
        Send(PlayerPath, "Flashlight");
        Assert.Equal("你没有装备手电筒", Text("UIRoot/SetUp/ItemText"));
        // FlashlightIndex 2 lights entry 1 of Flashlights, and its power is saved under
        // Flashlight2Power.
        PlayerInformation.instance.FlashlightIndex = 2;
        Send(PlayerPath, "Flashlight");
        Assert.True(Player.instance.IsFlashlight);
        Assert.True(Player.instance.Flashlights[1].activeSelf);
        Assert.False(Player.instance.Flashlights[0].activeSelf);
        Wait(2.1f);
        // Power drains 1.3 per second from 100.1. After 2.1 seconds that gives 100.1 − 2.73 =
        // 97.37, compared to one decimal place, and the label shows 97%.
        Assert.Equal(100.1f - 1.3f * 2.1f, PlayerInformation.instance.Power, 1);
        Assert.Equal(PlayerInformation.instance.Power, PlayerPrefs.GetFloat("Flashlight2Power"), 0);
        Assert.Equal("97%", Text("Canvas/Status/PowerText"));
        Send(PlayerPath, "Flashlight");
        Assert.False(Player.instance.IsFlashlight);
        Assert.False(Player.instance.Flashlights[1].activeSelf);
        // With almost no power left, the light goes out within 0.1 seconds and further requests
        // are refused with the low-power message.
        PlayerInformation.instance.Power = 0.01f;
        Send(PlayerPath, "Flashlight");
        Wait(0.1f);
        Assert.False(Player.instance.IsFlashlight);
        Assert.Equal("你的电力不够了,赶快去找电池吧", Text("UIRoot/SetUp/ItemText"));
        Send(PlayerPath, "Flashlight");
        Assert.False(Player.instance.IsFlashlight);
        // Weapon id 4001 refuses the flashlight even with 50 power.
        Player.instance.id = 4001;
        PlayerInformation.instance.Power = 50;
        Send(PlayerPath, "Flashlight");
        Assert.Equal("你所拿的武器不支持你使用手电筒", Text("UIRoot/SetUp/ItemText"));
        NoErrors();
    }

    // Three chasers placed at 100, 60 and 20, then the other way round: the aim-bot takes the nearest each time.
    [Fact]
    public void AimBotTakesTheNearestChasingZombie()
    {
        GoOut();
        Send(PlayerPath, "AiMBot");
        Wait(5);
        Assert.Equal(3, Player.instance.ZombleList.Count);
        Vector3 player = Host.Find(PlayerPath).transform.position;
        float[] distances = { 100, 60, 20 };
        for (int i = 0; i < 3; i++)
        {
            // The sideways offsets of 0, 5 and 10 keep the chasers apart, so only the forward
            // distance decides which is nearest.
            Player.instance.ZombleList[i].position = player + new Vector3(i * 5, 0, distances[i]);
        }
        Wait(0.02f);
        Assert.Equal(2, Player.instance._zombleindex);
        for (int i = 0; i < 3; i++)
        {
            Player.instance.ZombleList[i].position = player + new Vector3(i * 5, 0, distances[2 - i]);
        }
        Wait(0.02f);
        Assert.Equal(0, Player.instance._zombleindex);
    }

    // A dead zombie taken out of the list does not hide the chaser after it from the aim-bot.
    [Fact]
    public void AimBotSeesTheChaserAfterADeadZombie()
    {
        GoOut();
        Transform player = Host.Find(PlayerPath).transform;
        GameObject chaser = ItemMapController.instance.ZombieGameObjects[1];
        Object.Destroy(ItemMapController.instance.ZombieGameObjects[0]);
        Wait(0.02f);
        chaser.transform.position = player.position + new Vector3(0, 0, 50);
        chaser.GetComponent<ZombieMoveAi>().Target = player;
        Send(PlayerPath, "AiMBot");
        Wait(0.02f);
        Assert.Contains(chaser.transform, Player.instance.ZombleList);
    }

    [Fact]
    public void AimBotCostsStrengthLastsThirtySecondsAndCoolsDown()
    {
        GoOut();
        PlayerInformation.instance.Strength = 50;
        Send(PlayerPath, "AiMBot");
        // One activation costs 15 strength, taking 50 down to 35.
        Assert.Equal(35f, PlayerInformation.instance.Strength, 0);
        Assert.True(Player.instance.StartAiMBot);
        Wait(1);
        Assert.True(Player.instance.AiMBotTimer.gameObject.activeSelf);
        GameObject chaser = ItemMapController.instance.ZombieGameObjects.FirstOrDefault(z => z.GetComponent<ZombieMoveAi>().Target == Host.Find(PlayerPath).transform);
        Assert.NotNull(chaser);
        Assert.Contains(chaser.transform, Player.instance.ZombleList);
        Wait(29.1f);
        Assert.False(Player.instance.StartAiMBot);
        Assert.True(Player.instance.StartAiMBotCool);
        // AimNum counts the day's uses. It reads −1 after the first use and 0 after the second,
        // and at 0 a further use is refused without spending strength.
        Assert.Equal(-1, Player.instance.AimNum);
        Assert.False(Player.instance.AiMBotImage.GetComponent<UnityEngine.UI.Button>().interactable);
        // The 30-second active period is followed by a 30-second cooldown, during which the button
        // is not interactable.
        Wait(30.1f);
        Assert.False(Player.instance.StartAiMBotCool);
        Assert.True(Player.instance.AiMBotImage.GetComponent<UnityEngine.UI.Button>().interactable);
        PlayerInformation.instance.Strength = 10;
        Send(PlayerPath, "AiMBot");
        // With only 10 strength, which is short of the 15 cost, the aim-bot is refused.
        Assert.Equal("体力不足", Text("UIRoot/SetUp/ItemText"));
        Assert.False(Player.instance.StartAiMBot);
        PlayerInformation.instance.Strength = 50;
        Send(PlayerPath, "AiMBot");
        Wait(150.2f);
        Assert.Equal(0, Player.instance.AimNum);
        Assert.False(Player.instance.StartAiMBotCool);
        float strength = PlayerInformation.instance.Strength;
        Send(PlayerPath, "AiMBot");
        Assert.Equal("你今天已经使用过了", Text("UIRoot/SetUp/ItemText"));
        Assert.False(Player.instance.StartAiMBot);
        Assert.Equal(strength, PlayerInformation.instance.Strength);
    }
}
