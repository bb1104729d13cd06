/*
 * Checks zombie behaviour on the outdoor map: chasing a player in sight, walking to a map item and
 * eating it, melee attacks that hurt only within reach, and the money, kill count and bonus paid
 * on deaths. Each test takes zombies from ItemMapController.ZombieGameObjects, places them
 * relative to the player or an item point, and then waits game time before checking. For the
 * eating test, the path is started by hand through the Seeker, with the AI's own completion
 * callback.
 */
using System.Linq;
using Pathfinding;
using UnityEngine;
using Xunit;

public class ZombieTest : GameTest
{
    static Transform PlayerTransform
    {
        // The player object is looked up again on every access, so the position read is always the
        // current one.
        get { return Host.Find(PlayerPath).transform; }
    }

    [Fact]
    public void ASeenPlayerIsChased()
    {
        GoOut();
        GameObject zombie = ItemMapController.instance.ZombieGameObjects[0];
        zombie.transform.position = PlayerTransform.position + new Vector3(0, 0, 60);
        float distance = Vector3.Distance(zombie.transform.position, PlayerTransform.position);
        Wait(2);
        Assert.Equal(PlayerTransform, zombie.GetComponent<ZombieMoveAi>().Target);
        // A zombie placed 60 units ahead must target the player within 2 s and close more than 20
        // units, running at animator Speed 2.5.
        Assert.True(Vector3.Distance(zombie.transform.position, PlayerTransform.position) < distance - 20);
        Assert.Equal(2.5f, zombie.GetComponent<Animator>().GetFloat("Speed"));
        NoErrors();
    }

    [Fact]
    public void AZombieEatsTheItemAtItsPointAndGrows()
    {
        GoOut();
        // The item point farthest from the player that still holds an item is chosen, and the
        // item's name is read before it is eaten so the message text can be checked.
        Transform point = ItemMapController.instance.MapItems2.Where(p => p.childCount > 0)
            .OrderByDescending(p => Vector3.Distance(p.position, PlayerTransform.position)).First();
        string item = WeaponController.Instance.GetObjectInfoById(point.GetChild(0).GetComponent<Item>().id).Name;
        GameObject zombie = ItemMapController.instance.ZombieGameObjects[0];
        ZombieMoveAi ai = zombie.GetComponent<ZombieMoveAi>();
        zombie.transform.position = point.position + new Vector3(20, 0, 0);
        ai.Target = point;
        // The zombie is placed 20 units to one side, aimed at the point, and given a path with the
        // AI's callback; 6 s is allowed for it to arrive and eat.
        ai.GetComponent<Seeker>().StartPath(zombie.transform.position, point.position, ai.OnPathComplete);
        Wait(6);
        Assert.Equal(0, point.childCount);
        Assert.False(point.GetComponent<Light>().enabled);
        // Eating enlarges the zombie to scale 1.5 and raises its blood to 110 and its attack
        // damage to 10.
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), zombie.transform.localScale);
        Assert.Equal(110f, zombie.GetComponent<Zombie>().Blood);
        Assert.Equal(10f, ai.AttackDamage);
        Assert.Equal("僵尸吃掉了  " + item, Text("UIRoot/SetUp/ItemText"));
        NoErrors();
    }

    [Fact]
    public void AnAttackInReachTakesBlood()
    {
        GoOut();
        GameObject zombie = ItemMapController.instance.ZombieGameObjects[0];
        zombie.transform.position = PlayerTransform.position + new Vector3(0, 0, 3);
        Send("ItemMapController/Zombies(Clone)/[0]/AttackRange", "OnTriggerStay", PlayerPath);
        Assert.True(zombie.GetComponent<Animator>().GetBool("Attack1") || zombie.GetComponent<Animator>().GetBool("Attack2"));
        Assert.Equal(5f, zombie.transform.Find("AttackRange").GetComponent<CapsuleCollider>().radius);
        float blood = PlayerInformation.instance.Blood;
        // Within the 5-unit attack range at 3 units, an attack takes 5 blood; at 40 units a second
        // attack takes nothing.
        Send("ItemMapController/Zombies(Clone)/[0]", "AttackPlayer");
        Assert.Equal(blood - 5, PlayerInformation.instance.Blood, 3);
        zombie.transform.position = PlayerTransform.position + new Vector3(0, 0, 40);
        Send("ItemMapController/Zombies(Clone)/[0]", "AttackPlayer");
        Assert.Equal(blood - 5, PlayerInformation.instance.Blood, 3);
        Send("ItemMapController/Zombies(Clone)/[0]", "AttackSound");
        Send("ItemMapController/Zombies(Clone)/[0]", "FootSound", "1");
        NoErrors();
    }

    [Fact]
    public void ADeadZombiePaysCountsAndTheLastOneBringsABonus()
    {
        GoOut();
        // With a count of two, the second death is the last one and brings the bonus.
        ItemMapController.instance.ZombieStartNum = 2;
        ItemMapController.instance.ZombieStartNowNum = 2;
        GameObject first = ItemMapController.instance.ZombieGameObjects[0];
        GameObject last = ItemMapController.instance.ZombieGameObjects[1];
        first.GetComponent<Zombie>().NowBlood = 50;
        Wait(0.05f);
        // Half blood shows as a fill of 0.5 on the zombie's bar.
        Assert.Equal(0.5f, first.transform.Find("血条/BloodBg/Blood").GetComponent<UnityEngine.UI.Image>().fillAmount);
        first.GetComponent<Zombie>().NowBlood = 0;
        Wait(0.05f);
        int money = PlayerPrefs.GetInt("Money");
        // One kill pays between 40 and 59, counts one kill, removes the zombie from the list and
        // fills the counter image to 1 of 2, which is 0.5.
        Assert.InRange(money, 40, 59);
        Assert.Equal(1, PlayerPrefs.GetInt("KillZombleNum"));
        Assert.DoesNotContain(first, ItemMapController.instance.ZombieGameObjects);
        Assert.Equal(0.5f, Home.ZomNumImage.fillAmount);
        last.GetComponent<Zombie>().NowBlood = 0;
        Wait(0.05f);
        // The last kill pays a further 40 to 59 plus a 43 bonus.
        Assert.InRange(PlayerPrefs.GetInt("Money") - money, 40 + 43, 59 + 43);
        Wait(4.1f);
        // Unity's overloaded == makes a destroyed object equal null, so this checks the body has
        // been destroyed 4.1 s later.
        Assert.True(first == null);
        NoErrors();
    }
}
