using UnityEngine;
using Xunit;

public class BagTest : GameTest
{
    /// <summary>
    /// Fills all 100 cells (25 rows by Cell1 to Cell4), leaving no empty one. Water can still stack
    /// onto a cell.
    /// </summary>
    static void FillBagWithWater()
    {
        for (int row = 0; row < 25; row++)
        {
            for (int cell = 1; cell <= 4; cell++)
            {
                Get<MyItem>(BagCell(row, cell)).SetItem(0, 1, 905, "矿泉水", 1);
            }
        }
    }

    static void Use(int id)
    {
        Choose(id);
        Send("UIRoot/Bag", "UseItem");
    }

    static string ItemText()
    {
        return Text("UIRoot/SetUp/ItemText");
    }

    [Fact]
    public void PickingUpPutsTheItemInTheBagAndItsLightOut()
    {
        GoOut();
        Transform point = ItemMapController.instance.MapItems2[0];
        int id = point.GetChild(0).GetComponent<Item>().id;
        // "[0]" is the point's first child, the item. The player entering its trigger picks it up.
        Send("MapPoints/" + point.name + "/[0]", "OnTriggerEnter", PlayerPath);
        // Lets a frame run so the pickup, the light and the save are all done.
        Wait(0.05f);
        Assert.Equal(1, BagCount(id));
        Assert.Equal("获得 " + WeaponController.Instance.GetObjectInfoById(id).Name, ItemText());
        Assert.Equal(0, point.childCount);
        Assert.False(point.GetComponent<Light>().enabled);
        Assert.Equal("Item" + id + ",1", PlayerPrefs.GetString("Item" + id));
        NoErrors();
    }

    [Fact]
    public void PickingUpAWeaponAlreadyOwnedAddsAClipAndAFullBagRefuses()
    {
        GoOut();
        for (int i = 1; i <= 2; i++)
        {
            // Each pickup of this weapon adds a gun. From the second on it also brings one 101, as
            // the asserts count.
            GameObject pickup = Object.Instantiate(ItemMapController.instance.Items[1], Vector3.zero, Quaternion.identity);
            pickup.transform.parent = ItemMapController.instance.MapItems2[0];
            // The new pickup gets a frame to start before its trigger is entered.
            Wait(0.05f);
            pickup.SendMessage("OnTriggerEnter", Host.Find(PlayerPath).GetComponent<Collider>());
            Assert.Equal(i, BagCount(1001));
            Assert.Equal(i - 1, BagCount(101));
        }
        FillBagWithWater();
        // This point's item is not water, so a bag with no empty cell refuses it.
        Send("MapPoints/" + ItemMapController.instance.MapItems2[1].name + "/[0]", "OnTriggerEnter", PlayerPath);
        Assert.Equal("无法拾起,背包已满", ItemText());
    }

    [Fact]
    public void TheBagOpensWithButtonsNamedForThePlaceAndShowsTheChosenItem()
    {
        Give(1001);
        Send("UIRoot/Bag", "OpenBag");
        // The open and close scalings take about a second. The bag is at scale one when open and
        // (0,0,1) when closed.
        Wait(1.1f);
        Assert.Equal(Vector3.one, Host.Find("UIRoot/Bag").transform.localScale);
        Assert.Equal("丢弃", Text("UIRoot/SetUp/ItemInfo/DiscardButton/Label"));
        Choose(1001);
        Assert.True(Host.Find("UIRoot/SetUp/ItemInfo").activeSelf);
        Assert.Equal("伤害: 35 /发", Text("UIRoot/SetUp/ItemInfo/DamageText"));
        Assert.Equal("弹夹容弹量: 7 发", Text("UIRoot/SetUp/ItemInfo/BulletNumText"));
        Send("UIRoot/Bag", "CloseBag");
        Wait(1.1f);
        Assert.Equal(new Vector3(0, 0, 1), Host.Find("UIRoot/Bag").transform.localScale);
        Assert.False(Host.Find("UIRoot/SetUp/ItemInfo").activeSelf);
        // The discard button is named for the place: the warehouse gives 放仓库, the gun shop 出售,
        // anywhere else 丢弃.
        Send("Warehouse", "OnTriggerStay", PlayerPath);
        Send("UIRoot/Bag", "OpenBag");
        Assert.Equal("放仓库", Text("UIRoot/SetUp/ItemInfo/DiscardButton/Label"));
        // Leaves the warehouse first so that only the shop applies.
        Send("Warehouse", "OnTriggerExit", PlayerPath);
        GunShop.Instance.GunShopa = true;
        Send("UIRoot/Bag", "OpenBag");
        Assert.Equal("出售", Text("UIRoot/SetUp/ItemInfo/DiscardButton/Label"));
        NoErrors();
    }

    [Fact]
    public void DraggingMovesStacksAndSwaps()
    {
        // Give fills cells in order: 1001 in Cell1, 905 in Cell2, 101 in Cell3.
        Give(1001, 905, 101);
        Assert.Equal(101, Get<MyItem>(BagCell(0, 3)).id);
        // Dropping on an empty cell moves the item.
        Send(BagCell(0, 3), "OnDragDropRelease", BagCell(1, 1));
        Assert.Equal(0, Get<MyItem>(BagCell(0, 3)).id);
        Assert.Equal(101, Get<MyItem>(BagCell(1, 1)).id);
        // Dropping on a different item swaps the two.
        Send(BagCell(0, 1), "OnDragDropRelease", BagCell(0, 2));
        Assert.Equal(1001, Get<MyItem>(BagCell(0, 2)).id);
        Assert.Equal(905, Get<MyItem>(BagCell(0, 1)).id);
        Get<MyItem>(BagCell(0, 4)).SetItem(0, 1, 905, "矿泉水", 2);
        // Dropping on the same item stacks them: 2 + 1 = 3, and the source cell empties.
        Send(BagCell(0, 4), "OnDragDropRelease", BagCell(0, 1));
        Assert.Equal(3, Get<MyItem>(BagCell(0, 1)).Num);
        Assert.Equal(0, Get<MyItem>(BagCell(0, 4)).id);
        NoErrors();
    }

    [Fact]
    public void GridsStackTheSameItemAndSayWhenFull()
    {
        // The second 905 stacks onto the first, and 101 takes the next cell.
        Give(905, 905, 101);
        Assert.Equal(2, Get<MyItem>(BagCell(0, 1)).Num);
        Assert.Equal("Item905,2", PlayerPrefs.GetString("Item905"));
        FillBagWithWater();
        // With every cell taken, the same item still stacks, but a new one is refused.
        Assert.True(MyBag.instance.SetItem(1, 905, 1));
        Assert.False(MyBag.instance.SetItem(1, 1001, 1));
    }

    [Fact]
    public void DiscardingThrowsTheWholeStackAway()
    {
        Give(905, 905);
        PlayerPrefs.SetInt("Bullet905", 1);
        Send("UIRoot/Bag", "OpenBag");
        Choose(905);
        // Discarding throws the whole stack of 2 away and removes its key from the save.
        Send("UIRoot/Bag", "DiscardItem");
        Assert.Equal(0, BagCount(905));
        Assert.False(PlayerPrefs.HasKey("Item905"));
        // a stack in each row: the one thrown away leaves the other in the save
        Give(1001, 2001, 3001, 4001, 905);
        Choose(1001);
        Send("UIRoot/Bag", "DiscardItem");
        Give(905);
        Choose(905);
        Send("UIRoot/Bag", "DiscardItem");
        Assert.Equal("Item905,1", PlayerPrefs.GetString("Item905"));
        NoErrors();
    }

    [Fact]
    public void UsingAWeaponEquipsItOrSaysWhyNot()
    {
        Give(1001, 1002, 1002, 2001, 3001, 4001, 5001);
        Send("UIRoot/Bag", "OpenBag");
        // Equipping takes the gun out of the bag and out of the save.
        Use(1001);
        Assert.Equal("装备成功", ItemText());
        Assert.Equal(1001, Get<UseItem>("UIRoot/UseItems/UseItem1").id);
        Assert.Equal(0, BagCount(1001));
        Assert.False(PlayerPrefs.HasKey("Item1001"));
        // Clicking the slot takes its gun in hand. Equipping 1002 then replaces it there, and the
        // old gun goes back to the bag.
        Send("UIRoot/UseItems/UseItem1", "OnClick");
        // The saved round count is what the gun holds once equipped.
        PlayerPrefs.SetInt("Bullet1002", 9);
        Use(1002);
        Assert.Equal("装备成功,替换了 沙漠之鹰", ItemText());
        Assert.Equal(1002, Get<UseItem>("UIRoot/UseItems/UseItem1").id);
        Assert.Equal(1002, Player.instance.id);
        Assert.True(Host.Find(PlayerPath + "/RightHand/Glock 18-消音").activeSelf);
        Assert.False(Host.Find(PlayerPath + "/RightHand/沙漠之鹰").activeSelf);
        Assert.Equal(9, Player.instance.BulletNum);
        Assert.Equal(1, BagCount(1001));
        // A second copy of a gun already in a slot is refused and stays in the bag.
        Use(1002);
        Assert.Equal("装备栏已经有这把武器了", ItemText());
        Assert.Equal(1, BagCount(1002));
        Use(2001);
        Use(3001);
        Use(4001);
        // There are four slots, so a fifth weapon is refused.
        Use(5001);
        Assert.Equal("无法使用,装备栏已满", ItemText());
        Assert.Equal(1, BagCount(5001));
        NoErrors();
    }

    [Fact]
    public void AWeaponInALaterSlotIsNotEquippedAgainIntoAnEmptyOne()
    {
        Get<UseItem>("UIRoot/UseItems/UseItem2").SetItem(1001);
        Give(1001);
        Send("UIRoot/Bag", "OpenBag");
        // The check for an equipped copy covers every slot, not only the first.
        Use(1001);
        Assert.Equal("装备栏已经有这把武器了", ItemText());
        Assert.Equal(0, Get<UseItem>("UIRoot/UseItems/UseItem1").id);
        Assert.Equal(1, BagCount(1001));
    }

    [Fact]
    public void ReplacingAWeaponNeedsRoomForTheOldOne()
    {
        Give(1001);
        Send("UIRoot/Bag", "OpenBag");
        Use(1001);
        // With no empty cell, the equipped 1001 has nowhere to go, so the swap does not happen.
        FillBagWithWater();
        Get<MyItem>(BagCell(0, 1)).SetItem(0, 1, 1002, "Glock 18-消音", 1);
        MyBag.instance.UseId = 1002;
        MyBag.instance.UseIndex = 0;
        Send("UIRoot/Bag", "UseItem");
        Assert.Equal(1001, Get<UseItem>("UIRoot/UseItems/UseItem1").id);
        Assert.Equal(1002, Get<MyItem>(BagCell(0, 1)).id);
    }

    [Fact]
    public void AmmoGoesToTheGunInHandOrInASlot()
    {
        Give(1001, 2001, 101, 101, 101, 501);
        Send("UIRoot/Bag", "OpenBag");
        Use(1001);
        Use(2001);
        Send("UIRoot/UseItems/UseItem1", "OnClick");
        // Each 101 adds 7 rounds, one clip (see BulletNumText), to the reserve of 1001: two give
        // 14, shown as loaded/reserve "7/14".
        Use(101);
        Use(101);
        Wait(0.05f);
        Assert.Equal(14, PlayerPrefs.GetInt("MaxBullet1001"));
        Assert.Equal("7/14", Text("UIRoot/UseItems/UseItem1/Bullet"));
        Assert.Equal(1, BagCount(101));
        Send("UIRoot/UseItems/UseItem2", "OnClick");
        // Ammo also goes to a matching gun in a slot, not only to the one in hand: 14 + 7 = 21.
        Use(101);
        Assert.Equal("成功添加子弹", ItemText());
        Assert.Equal("7/21", Text("UIRoot/UseItems/UseItem1/Bullet"));
        Assert.Equal(0, BagCount(101));
        // With no weapon that takes 501, the ammo is refused and stays in the bag.
        Use(501);
        Assert.Equal("你的装备栏没有相关武器,无法补给子弹", ItemText());
        Assert.Equal(1, BagCount(501));
    }

    [Fact]
    public void FlashlightsAndBatteriesAndTheirRefusals()
    {
        Give(806, 807, 801, 803);
        Send("UIRoot/Bag", "OpenBag");
        Use(806);
        Assert.Equal("你还没有装备手电筒", ItemText());
        // 801 equips the flashlight as index 1, which the batteries need.
        Use(801);
        Assert.Equal(1, PlayerInformation.instance.FlashlightIndex);
        Use(806);
        Assert.Equal("你的电力很充足", ItemText());
        Use(807);
        Assert.Equal("电池不支持,请使用大号电池", ItemText());
        PlayerInformation.instance.Power = 40;
        // 806 refills the power from 40 to 100 and is used up.
        Use(806);
        Assert.Equal(100f, PlayerInformation.instance.Power, 0);
        Assert.Equal(0, BagCount(806));
        // Turns the flashlight on, and while it is on, 803 is refused.
        Send(PlayerPath, "Flashlight");
        Use(803);
        Assert.Equal("请先关掉手电筒", ItemText());
        Assert.Equal(1, BagCount(803));
    }

    [Fact]
    public void FoodAndDrinkRestoreButNotWhenFull()
    {
        Give(901, 904, 905, 906);
        Send("UIRoot/Bag", "OpenBag");
        Use(901);
        Assert.Equal("你很健康", ItemText());
        Use(906);
        Assert.Equal("你一点也不渴", ItemText());
        PlayerInformation.instance.Blood = 50;
        // 901 restores 10 blood: 50 to 60.
        Use(901);
        Assert.Equal(60f, PlayerInformation.instance.Blood, 0);
        Use(904);
        Assert.Equal(100f, PlayerInformation.instance.Blood, 0);
        PlayerInformation.instance.Strength = 20;
        // 905 restores 30 strength: 20 to 50. The value is also saved as PlayerStrength.
        Use(905);
        Assert.Equal(50f, PlayerInformation.instance.Strength, 0);
        Assert.Equal(50f, PlayerPrefs.GetFloat("PlayerStrength"), 0);
        Assert.Equal(0, BagCount(905));
        NoErrors();
    }
}
