/*
 * Tests buying and selling at the shop: the price and bullets of a bought gun, the five-purchase
 * limit on ammo, refusal when money or bag space runs out, selling weapons only, and the stock of
 * offers. AtTheShop and Offer set up a known offer before each purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopTest : GameTest
{
    // The shop has come (sleeping or midnight may bring it) and the player stands in it, out on the map.
    static void AtTheShop(int money)
    {
        Host.Find("Shop").SetActive(true);
        PlayerInformation.instance.Money(money);
        Send("Shop", "OnTriggerStay", PlayerPath);
    }

    static void Offer(int offer, int id)
    {
        // The offer's item id is kept as the name of the first child of its Price label, so
        // renaming that child makes the slot sell the given id.
        Host.Find("UIRoot/ShopPanel/Gun" + offer + "/Price").transform.GetChild(0).name = id.ToString();
    }

    [Fact]
    public void BuyingAGunWithItsBullets()
    {
        GoOut();
        AtTheShop(1000);
        Assert.Equal("要买点什么吗?", Text("Canvas/Speak/SpeakText"));
        // While the player stands in the shop, the door's action button opens the shop panel.
        Send("Door", "GoOutOrGoHome");
        Assert.True(GunShop.Instance.GunSopOpen);
        Offer(1, 1001);
        Send("Shop", "Buy", "UIRoot/ShopPanel/Gun1/Price");
        Assert.Equal("获得 沙漠之鹰", Text("UIRoot/SetUp/ItemText"));
        // The 800 price leaves 200 out of 1000, which is too little for the 1002 offer that
        // follows. The gun comes with 7 loaded bullets out of 21.
        Assert.Equal("200", Text("UIRoot/Money"));
        Assert.Equal(1, BagCount(1001));
        Assert.Equal(21, PlayerInformation.instance.GetMaxBullet(1001));
        Assert.Equal(7, PlayerInformation.instance.GetBullet(1001));
        Assert.False(Host.Find("UIRoot/ShopPanel/Gun1/Buy").activeSelf);
        Offer(2, 1002);
        Send("Shop", "Buy", "UIRoot/ShopPanel/Gun2/Price");
        Assert.Equal("无法购买,金钱不足", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal(0, BagCount(1002));
        Send("Shop", "OnTriggerExit", PlayerPath);
        Assert.False(GunShop.Instance.GunSopOpen);
        NoErrors();
    }

    [Fact]
    public void AmmoIsSoldFiveTimesAtMost()
    {
        AtTheShop(5000);
        Offer(1, 101);
        // Each ammo purchase costs 100 (5000 goes to 4500 over five), and the Buy button
        // disappears only after the fifth.
        for (int i = 0; i < 5; i++)
        {
            Assert.True(Host.Find("UIRoot/ShopPanel/Gun1/Buy").activeSelf);
            Send("Shop", "Buy", "UIRoot/ShopPanel/Gun1/Price");
        }
        Assert.Equal(5, BagCount(101));
        Assert.False(Host.Find("UIRoot/ShopPanel/Gun1/Buy").activeSelf);
        Assert.Equal(4500, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void AFullBagCannotBuy()
    {
        AtTheShop(5000);
        // Fills rows 0 to 24, cells 1 to 4, which is 100 cells in all.
        for (int row = 0; row < 25; row++)
        {
            for (int cell = 1; cell <= 4; cell++)
            {
                Get<MyItem>(BagCell(row, cell)).SetItem(0, 1, 905, "矿泉水", 1);
            }
        }
        Offer(1, 1001);
        Send("Shop", "Buy", "UIRoot/ShopPanel/Gun1/Price");
        Assert.Equal("无法购买,背包已满", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void SellingAWeaponForAnEighthButNothingElse()
    {
        Give(1001, 905);
        AtTheShop(0);
        Send("UIRoot/Bag", "OpenBag");
        Assert.Equal("出售", Text("UIRoot/SetUp/ItemInfo/DiscardButton/Label"));
        Choose(1001);
        Send("UIRoot/Bag", "DiscardItem");
        // The gun bought for 800 sells for 100, an eighth of its price. Item 905 is refused and
        // stays in the bag.
        Assert.Equal("获得: 100 金币", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal("100", Text("UIRoot/Money"));
        Assert.Equal(0, BagCount(1001));
        Choose(905);
        Send("UIRoot/Bag", "DiscardItem");
        Assert.Equal("无法出售", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal(1, BagCount(905));
    }

    [Fact]
    public void TheStockIsFourOffersOfGunsAndAmmo()
    {
        GunShop.Instance.UpdateGuns();
        HashSet<string> ids = new HashSet<string>();
        for (int i = 1; i <= 4; i++)
        {
            string id = Host.Find("UIRoot/ShopPanel/Gun" + i + "/Price").transform.GetChild(0).name;
            ids.Add(id);
            // Each offer must be among the first 32 ids in Ids, the four offers must differ, and
            // each one shows its table price and name.
            Assert.Contains(int.Parse(id), PlayerInformation.instance.Ids[..32]);
            WeaponController.Weapons offer = WeaponController.Instance.GetObjectInfoById(int.Parse(id));
            Assert.Equal(offer.Price.ToString(), Text("UIRoot/ShopPanel/Gun" + i + "/Price"));
            Assert.Equal(offer.Name, Text("UIRoot/ShopPanel/Gun" + i + "/Name"));
        }
        Assert.Equal(4, ids.Count);
    }
}
