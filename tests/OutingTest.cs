/*
 * Exercises leaving home for the map and coming back. It covers how items and zombies are spread
 * for each day, zombie waves, the replacement of stuck zombies, and the checks the door makes
 * before letting the player go home. Most tests start with GoOut and then read state back from
 * ItemMapController, Home and GameController.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OutingTest : GameTest
{
    [Fact]
    public void GoingOutSpreadsTheDaysItemsAndZombies()
    {
        GoOut();
        Assert.True(Home.IsOut);
        Assert.Equal(Home.Out.position, Host.Find(PlayerPath).transform.position);
        Assert.Equal(50, ItemMapController.instance.ItemsGameObjects.Count);
        // No item point is left empty or doubled up.
        Assert.All(ItemMapController.instance.MapItems2, point => Assert.Equal(1, point.childCount));
        Assert.Equal(5, ItemMapController.instance.ZombieGameObjects.Count);
        // On day 1 the start number is 10, while only 5 zombies stand on the map at first.
        Assert.Equal(10, ItemMapController.instance.ZombieStartNum);
        Assert.True(Home.GoHomeTimeImage.gameObject.activeSelf);
        Assert.True(Host.Find("Canvas/Task/Fill1").activeSelf);
        Assert.Equal(0f, Home.ZomNumImage.fillAmount);
        Wait(2);
        Assert.InRange(Home.GoHomeTimeImage.fillAmount, 0.001f, 0.1f);
        Assert.Equal(Home.OutMuisc, GameController.Instance.GetComponent<AudioSource>().clip);
        NoErrors();
    }

    [Theory]
    [InlineData(1, new[] { 1001, 1002, 101, 806, 905, 801 }, new[] { 5, 5, 11, 11, 11, 7 })]
    [InlineData(5, new[] { 401, 806, 905, 901 }, new[] { 5, 9, 8, 8 })]
    public void DayTablesLayFiftyItems(int day, int[] ids, int[] counts)
    {
        ItemMapController.instance.CreateItem(day);
        var items = ItemMapController.instance.ItemsGameObjects.Select(go => go.GetComponent<Item>().id).ToList();
        Assert.Equal(50, items.Count);
        for (int i = 0; i < ids.Length; i++)
        {
            Assert.Equal(counts[i], items.Count(id => id == ids[i]));
        }
    }

    // Each item of a kind such as the pistols is drawn once: two hundred laid on day 2 come about evenly.
    [Fact]
    public void AKindsItemsComeEvenly()
    {
        int[] pistols = new int[5];
        for (int n = 0; n < 40; n++)
        {
            ItemMapController.instance.CreateItem(2);
            foreach (GameObject item in ItemMapController.instance.ItemsGameObjects)
            {
                int id = item.GetComponent<Item>().id;
                if (id > 1000 && id < 1006)
                {
                    // Id 1001 is counted in slot 0 and 1005 in slot 4. With a mean of 40 per id,
                    // the test accepts a spread of 30 to 50 from the random draw.
                    pistols[id - 1001]++;
                }
            }
        }
        Assert.Equal(200, pistols.Sum());
        Assert.All(pistols, count => Assert.InRange(count, 30, 50));
    }

    [Theory]
    [InlineData(3, 7, 2)]
    [InlineData(14, 11, 4)]
    [InlineData(23, 6, 5)]
    public void ZombiesPerWaveFollowTheDay(int day, int perWave, int waves)
    {
        Home.Day = day;
        Home.CreateZombie();
        Assert.Equal(perWave * waves, ItemMapController.instance.ZombieStartNum);
        Assert.Equal(waves, ItemMapController.instance.ZombieWave);
    }

    [Fact]
    public void WavesBringNewZombiesWhileOut()
    {
        GoOut();
        int before = ItemMapController.instance.ZombieGameObjects.Count;
        // Waits just past the time left in the current wave period, which is Home.Second minus
        // Home.Secondtime, so that one new wave has arrived.
        Wait(Home.Second - Home.Secondtime + 0.1f);
        Assert.Equal(before + 5, ItemMapController.instance.ZombieGameObjects.Count);
        NoErrors();
    }

    [Fact]
    public void StuckZombieFarAwayIsMadeAgainElsewhere()
    {
        GoOut();
        Vector3 player = Host.Find(PlayerPath).transform.position;
        // Picks a zombie more than 250 units away. Clearing StopMove sets it moving, and zeroing
        // both speeds a moment later leaves it unable to get anywhere.
        GameObject stuck = ItemMapController.instance.ZombieGameObjects.First(z => Vector3.Distance(z.transform.position, player) > 250);
        stuck.GetComponent<ZombieMoveAi>().StopMove = false;
        Wait(0.1f);
        stuck.GetComponent<ZombieMoveAi>().Speed = 0;
        stuck.GetComponent<ZombieMoveAi>().RunSpeed = 0;
        Wait(5.5f);
        // Unity's overloaded equality reports a destroyed object as null, so this is how the
        // removal is seen.
        Assert.True(stuck == null);
        GameObject again = ItemMapController.instance.ZombieGameObjects.Last();
        Assert.True(again.GetComponent<ZombieMoveAi>().IsBug);
        Assert.True(Vector3.Distance(again.transform.position, player) > 150);
        NoErrors();
    }

    // A zombie made again wanders off to another point than its own, even when only two points are left far away.
    [Fact]
    public void AZombieMadeAgainLeavesItsOwnPoint()
    {
        GoOut();
        Vector3 player = Host.Find(PlayerPath).transform.position;
        // Only two spawn points far from the player are kept, so each new zombie has exactly one
        // other point to head for.
        GameController.Instance.ZombelPos = GameController.Instance.ZombelPos.Where(p => Vector3.Distance(p.position, player) > 250).Take(2).ToList();
        for (int n = 0; n < 10; n++)
        {
            ItemMapController.instance.CreateAppointZombie(0, 100, 100, Vector3.one, 5, 5, false, true);
        }
        Wait(0.05f);
        // Skip(5) passes over the five zombies that GoOut laid, leaving the ten made here.
        Assert.All(ItemMapController.instance.ZombieGameObjects.Skip(5), zombie => Assert.NotEqual(zombie.GetComponent<ZombieMoveAi>().PointName, zombie.GetComponent<ZombieMoveAi>().Target.name));
    }

    [Fact]
    public void GoingHomeIsRefusedTooEarlyAndAllowedOnceEveryZombieIsDead()
    {
        GoOut();
        Send("Door", "GoHome");
        Assert.Equal("再待会吧!", Text("UIRoot/SetUp/ItemText"));
        Assert.True(Home.IsOut);
        // Clearing the count of living zombies turns the refusal into the offer to go home.
        ItemMapController.instance.ZombieStartNowNum = 0;
        Send("Door", "OnTriggerStay", PlayerPath);
        Assert.Equal("回家?", Text("Canvas/Speak/SpeakText"));
        Send("Door", "GoHome");
        Assert.True(Home.HasKilledZomble);
        Wait(6.5f);
        Assert.False(Home.IsOut);
        Assert.Equal(Home.In.position, Host.Find(PlayerPath).transform.position);
        Assert.Empty(ItemMapController.instance.ZombieGameObjects);
        Assert.All(ItemMapController.instance.MapItems2, point => Assert.False(point.GetComponent<Light>().enabled));
        NoErrors();
    }

    [Fact]
    public void OnDayFiftyOnlyAnEmptyMapLetsYouHome()
    {
        GoOut();
        // On day 50, even with an outing time of 20, the door gives the kill-all message and
        // Home.StartTime stays false.
        Home.Day = 50;
        Home.OutTime = 20;
        Send("Door", "GoHome");
        Assert.Equal("消灭地图上所有的僵尸!", Text("UIRoot/SetUp/ItemText"));
        Assert.False(Home.StartTime);
    }

    [Fact]
    public void GoingHomeAfterTheOutTime()
    {
        GoOut();
        // With OutTime equal to ReTime, going home is allowed even though zombies are still alive.
        Home.OutTime = Home.ReTime;
        Send("Door", "OnTriggerStay", PlayerPath);
        Send("Door", "GoOutOrGoHome");
        Wait(6.5f);
        Assert.False(Home.IsOut);
        Assert.Equal(Home.HomeMuisc, GameController.Instance.GetComponent<AudioSource>().clip);
        Assert.False(Home.GoHomeTimeImage.gameObject.activeSelf);
        NoErrors();
    }
}
