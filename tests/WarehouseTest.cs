/*
 * Tests the home warehouse: storing bag items through the discard button, carrying them back,
 * discarding from the warehouse, relabelled buttons, and reloading after Restart. It also checks
 * that saved entries are removed and that a full warehouse refuses items. Each stored stack is
 * saved as "WarehouseItem<id>,<count>" under the key WarehouseItem<id>.
 */
using UnityEngine;
using Xunit;

public class WarehouseTest : GameTest
{
    [Fact]
    public void StoreCarryBackDiscardRenameAndRestart()
    {
        Wait(4);
        Give(905, 905, 1001);
        Send("Warehouse", "OnTriggerStay", PlayerPath);
        Assert.Equal("打开仓库?", Text("Canvas/Speak/SpeakText"));
        Send("UIRoot/Bag", "OpenBag");
        Choose(905);
        // Near the warehouse the discard button stores the item instead. The two 905s stack in
        // cell (0, 1), and 1001 goes to the next cell.
        Send("UIRoot/Bag", "DiscardItem");
        Send("UIRoot/Bag", "DiscardItem");
        Choose(1001);
        Send("UIRoot/Bag", "DiscardItem");
        Assert.Equal("已经放入仓库", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal(0, BagCount(905));
        Assert.Equal(2, Get<MyItem>(WarehouseCell(0, 1)).Num);
        Assert.Equal("WarehouseItem905,2", PlayerPrefs.GetString("WarehouseItem905"));

        Send("Door", "GoOutOrGoHome");
        Assert.True(Warehouse.Instance.Opened);
        Assert.False(Home.StartTime);
        Assert.Equal("携带", Text("UIRoot/SetUp/ItemInfo/UseButton/Label"));
        // OnDown selects the warehouse cell, and UseItem then carries one item back, leaving one
        // stored.
        Send(WarehouseCell(0, 1), "OnDown");
        Send("UIRoot/Bag", "UseItem");
        Assert.Equal("已经放入背包", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal(1, BagCount(905));
        Assert.Equal(1, Get<MyItem>(WarehouseCell(0, 1)).Num);
        Send(WarehouseCell(0, 1), "OnDown");
        // Discarding the last one empties the cell and deletes its saved key. Selecting the empty
        // cell leaves UseId at 0.
        Send("UIRoot/Bag", "DiscardItem");
        Assert.Equal(0, Get<MyItem>(WarehouseCell(0, 1)).id);
        Assert.False(PlayerPrefs.HasKey("WarehouseItem905"));
        Send(WarehouseCell(0, 1), "OnDown");
        Assert.Equal(0, Warehouse.Instance.UseId);

        Send("UIRoot/SetUp/Main/Language", "set_value", "English");
        Send("UIRoot/SetUp", "ChangeLanguage");
        Assert.Equal("Desert Eagle", Get<MyItem>(WarehouseCell(0, 2)).ItemName.text);
        Assert.Equal("Carry", Text("UIRoot/SetUp/ItemInfo/UseButton/Label"));
        // Leaving the warehouse switches the button labels back to the bag's, here in English.
        Send("Warehouse", "OnTriggerExit", PlayerPath);
        Assert.False(Warehouse.Instance.IsOpen);
        Assert.Equal("Discard", Text("UIRoot/SetUp/ItemInfo/DiscardButton/Label"));

        Restart();
        Wait(4);
        // After Restart, the remaining 1001 loads into the first cell now that the 905 stack is
        // gone.
        Assert.Equal(1001, Get<MyItem>(WarehouseCell(0, 1)).id);
        Assert.Equal("Desert Eagle", Get<MyItem>(WarehouseCell(0, 1)).ItemName.text);
        Assert.Equal(1, BagCount(905));
        NoErrors();
    }

    [Fact]
    public void TakingOutTheLastOneDeletesTheSavedEntry()
    {
        PlayerInformation.instance.SetItem(905, 1);
        PlayerInformation.instance.SetItem(905, -1);
        Assert.False(PlayerPrefs.HasKey("Item905"));
        PlayerInformation.instance.SetWarehouseItem(905, 1);
        // Taking out more than is stored (1, then −2) still deletes the entry.
        PlayerInformation.instance.SetWarehouseItem(905, -2);
        Assert.False(PlayerPrefs.HasKey("WarehouseItem905"));
    }

    [Fact]
    public void AFullWarehouseKeepsTheItemInTheBag()
    {
        // With all 100 cells taken, the item stays in the bag and the full message is shown.
        for (int row = 0; row < 25; row++)
        {
            for (int cell = 1; cell <= 4; cell++)
            {
                Get<MyItem>(WarehouseCell(row, cell)).SetItem(0, 2, 905, "矿泉水", 1);
            }
        }
        Give(1001);
        Send("Warehouse", "OnTriggerStay", PlayerPath);
        Send("UIRoot/Bag", "OpenBag");
        Choose(1001);
        Send("UIRoot/Bag", "DiscardItem");
        Assert.Equal("仓库满了", Text("UIRoot/SetUp/ItemText"));
        Assert.Equal(1, BagCount(1001));
    }
}
