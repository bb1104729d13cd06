using UnityEngine;
using Xunit;

public class KnifeTest : GameTest
{
    [Fact]
    public void TheKnifeCutsAndTheFourthBlowIsHeavy()
    {
        GoOut();
        GameObject zombie = ItemMapController.instance.ZombieGameObjects[0];
        Zombie target = zombie.GetComponent<Zombie>();
        Collider katana = Host.Find(PlayerPath + "/RightHand/武士刀").GetComponent<Collider>();
        // The zombie is named by its place among the spawned zombies, through the local PathOf.
        Send(PlayerPath + "/KnifeRange", "OnTriggerEnter", PathOf(zombie));
        PlayerInformation.instance.Blood = 50.5f;
        float strength = PlayerInformation.instance.Strength;
        float normal = 5f + strength / 100f * 8f;
        float heavy = 5f + strength / 100f * 10f;

        Send(PlayerPath, "Knife");
        Wait(0.55f);
        Assert.Equal(8001, Player.instance.id);
        Assert.True(katana.gameObject.activeSelf);
        Assert.True(PlayerKnifeAttack.instance.IsAttcaked);
        // The blade touches twice in one swing, yet the zombie loses one normal blow and the
        // player gains 2 blood, from 50.5 to 52.5.
        zombie.SendMessage("OnTriggerEnter", katana);
        zombie.SendMessage("OnTriggerEnter", katana);
        Assert.Equal(100f - normal, target.NowBlood, 3);
        Assert.Equal(52.5f, PlayerInformation.instance.Blood, 3);

        for (int blow = 2; blow <= 4; blow++)
        {
            Send(PlayerPath, "Knife");
            Wait(0.55f);
            Assert.Equal(blow, PlayerKnifeAttack.instance.KnifeIndex);
        }
        float before = target.NowBlood;
        zombie.SendMessage("OnTriggerEnter", katana);
        // The fourth blow takes a normal and a heavy amount together.
        Assert.Equal(before - normal - heavy, target.NowBlood, 3);
        Wait(2);
        // Two seconds without a swing reset the combo to zero.
        Assert.Equal(0, PlayerKnifeAttack.instance.KnifeIndex);
        NoErrors();
    }

    [Fact]
    public void BloodBackIsSharedAmongTheZombiesInReachAndKnifeKillsAreCounted()
    {
        GoOut();
        foreach (GameObject z in ItemMapController.instance.ZombieGameObjects)
        {
            Send(PlayerPath + "/KnifeRange", "OnTriggerEnter", PathOf(z));
        }
        Assert.Equal(5, KnifeRange.instance.Enemys.Count);
        PlayerInformation.instance.Blood = 50.5f;
        GameObject zombie = ItemMapController.instance.ZombieGameObjects[0];
        zombie.GetComponent<Zombie>().NowBlood = 1;
        Send(PlayerPath, "Knife");
        Wait(0.55f);
        zombie.SendMessage("OnTriggerEnter", Host.Find(PlayerPath + "/RightHand/武士刀").GetComponent<Collider>());
        // With five zombies in reach the gain is 0.8, against 2 with one zombie in the other test.
        Assert.Equal(51.3f, PlayerInformation.instance.Blood, 3);
        Wait(0.05f);
        Assert.Equal(1, PlayerPrefs.GetInt("KnifeKillZomble"));
        // A frame later the kill is counted and the dead zombie has left the range list, from 5 to
        // 4.
        Assert.Equal(4, KnifeRange.instance.Enemys.Count);
    }

    /// <summary>
    /// The Find path of a zombie by its child index; null when its parent does not hold it.
    /// </summary>
    static string PathOf(GameObject zombie)
    {
        Transform parent = zombie.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i) == zombie.transform)
            {
                return "ItemMapController/Zombies(Clone)/[" + i + "]";
            }
        }
        return null;
    }
}
