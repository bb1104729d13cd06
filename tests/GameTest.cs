// Every test starts from an empty world and an empty save, with a fixed Random seed, and plays the scene that the
// example host builds through the engine stand-in's frame loop. Tests run one at a time: the game keeps singletons.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        // The save is kept in a temp file and emptied, so no test sees another's save.
        Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "zombie-test-prefs.txt");
        PlayerPrefs.DeleteAll();
        // Offline by default. Tests that need ads set the reachability themselves.
        Application.internetReachability = NetworkReachability.NotReachable;
        // Cleared so that NoErrors judges only this test's logging.
        Engine.Logs.Clear();
        Engine.Errors.Clear();
        // Seed 1 for repeatable Random. The short wait lets the scene start and run its first
        // frames.
        Host.Start(1);
        Host.Wait(0.1f);
    }

    public void Dispose()
    {
        // Clears the engine so the singletons do not carry into the next test.
        Engine.Reset();
    }

    protected static void Send(string path, string message, string arg = null)
    {
        Host.Send(path, message, arg);
    }

    protected static void Wait(float seconds)
    {
        Host.Wait(seconds);
    }

    protected const string PlayerPath = "GameController/Player";

    protected static Home Home
    {
        get { return global::Home.Instance; }
    }

    protected static string BagCell(int row, int cell)
    {
        // "Row(Clone)[row]" picks the row-th of the same-named row clones. Cells run from Cell1 to
        // Cell4.
        return "UIRoot/Bag/Items/Scroll View/Grid/Row(Clone)[" + row + "]/Cell" + cell;
    }

    protected static string WarehouseCell(int row, int cell)
    {
        return "UIRoot/WarehousePanel/Items/Scroll View/Grid/Row(Clone)[" + row + "]/Cell" + cell;
    }

    protected static string Text(string path)
    {
        // Reads a Unity UI Text if the object has one, and otherwise its UILabel.
        return Host.Find(path).GetComponent<UnityEngine.UI.Text>()?.text ?? Host.Find(path).GetComponent<UILabel>().text;
    }

    // Starts again from what the save holds now, as the game does when it is opened again.
    protected static void Restart()
    {
        Host.Start(1);
        Host.Wait(0.1f);
    }

    // The start button, then the door's button: out after the fade.
    protected static void GoOut()
    {
        Send("Canvas/Dead", "StartGame");
        Send("Door", "OnTriggerStay", PlayerPath);
        Send("Door", "GoOutOrGoHome");
        Wait(6.5f);
    }

    // The bag holds these items, as picked up.
    protected static void Give(params int[] ids)
    {
        foreach (int id in ids)
        {
            // Each item must land. A full bag fails the test here.
            Assert.True(MyBag.instance.SetItem(1, id, 1));
        }
        PlayerPrefs.SetInt("NullItem", 0);
    }

    // Chooses the bag cell that holds this item, as a tap on it does.
    protected static void Choose(int id)
    {
        // Takes the first match in row order, then cell order.
        for (int row = 0; row < 25; row++)
        {
            for (int cell = 1; cell <= 4; cell++)
            {
                if (Get<MyItem>(BagCell(row, cell)).id == id)
                {
                    Send(BagCell(row, cell), "OnDown");
                    return;
                }
            }
        }
        // Fails the test at once rather than choosing nothing.
        throw new InvalidOperationException("not in the bag: " + id);
    }

    /// <summary>
    /// Sums the counts of every stack of the item, not the number of cells.
    /// </summary>
    protected static int BagCount(int id)
    {
        int count = 0;
        for (int row = 0; row < 25; row++)
        {
            for (int cell = 1; cell <= 4; cell++)
            {
                MyItem item = Get<MyItem>(BagCell(row, cell));
                count += item.id == id ? item.Num : 0;
            }
        }
        return count;
    }

    protected static T Get<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    protected static void NoErrors()
    {
        Assert.Empty(Engine.Errors);
    }
}
