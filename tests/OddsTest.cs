/*
 * Checks smaller game behaviours: the frame-rate label, the map camera and speech bubble following
 * the player out by the player's own offset, the shop's colliders switching while the player
 * stands in it, and the list of enemies within knife reach.
 */
using UnityEngine;
using Xunit;

public class OddsTest : GameTest
{
    [Fact]
    public void FpsCamerasAndSpeechFollowAndTheShopOpensForThePlayer()
    {
        Wait(2.1f);
        Assert.Equal("Fps:  50", Text("Canvas/Controls/Fps/FpsText"));
        Vector3 map = Host.Find("MapCamera").transform.position;
        Vector3 speech = Host.Find("Canvas/Speak").transform.position;
        GoOut();
        // This is the offset from the home spot to the outside spot, and both followers must shift
        // by exactly this vector.
        Vector3 moved = Home.Out.position - Home.In.position;
        Assert.Equal(map + moved, Host.Find("MapCamera").transform.position);
        Assert.Equal(speech + moved, Host.Find("Canvas/Speak").transform.position);

        Host.Find("Shop").SetActive(true);
        Vector3 size = Get<BoxCollider>("Shop/ShopBug").size;
        Send("Shop/ShopBug", "OnTriggerStay", PlayerPath);
        Assert.True(Get<BoxCollider>("Shop").isTrigger);
        Assert.NotEqual(size, Get<BoxCollider>("Shop/ShopBug").size);
        Send("Shop/ShopBug", "OnTriggerExit", PlayerPath);
        Assert.False(Get<BoxCollider>("Shop").isTrigger);
        Assert.Equal(size, Get<BoxCollider>("Shop/ShopBug").size);
        NoErrors();
    }

    [Fact]
    public void EnemiesInKnifeReachAreTracked()
    {
        GoOut();
        // A map point is sent as a second intruder, which shows that the list keeps only the
        // zombie.
        Send(PlayerPath + "/KnifeRange", "OnTriggerEnter", "ItemMapController/Zombies(Clone)/[0]");
        Send(PlayerPath + "/KnifeRange", "OnTriggerEnter", "MapPoints/Point1");
        Assert.Single(KnifeRange.instance.Enemys);
        Send(PlayerPath + "/KnifeRange", "OnTriggerExit", "ItemMapController/Zombies(Clone)/[0]");
        Assert.Empty(KnifeRange.instance.Enemys);
    }
}
