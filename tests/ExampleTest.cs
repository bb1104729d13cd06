using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleTest : GameTest
{
    // The README's example, played as "dotnet run --project example example/session.txt" plays it: a whole day,
    // from the start button out on the map and home again to sleep, with no error logged.
    [Fact]
    public void TheExampleSessionPlaysAWholeDayWithoutError()
    {
        // Seed 1 again, so the session's random results, such as NowBlood=82, repeat.
        Host.Start(1);
        StringWriter output = new StringWriter();
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "session.txt")))
        {
            // Run returns false on a line it cannot play, and the output so far is the failure
            // message.
            Assert.True(Host.Run(line, output), output.ToString());
        }
        Assert.Contains("NowBlood=82", output.ToString());
        Assert.Contains("Canvas/Speak/SpeakText: 回家?", output.ToString());
        Assert.Equal(1002, Get<UseItem>("UIRoot/UseItems/UseItem1").id);
        Assert.Equal(16, PlayerPrefs.GetInt("Bullet1002"));
        Assert.Equal(2, Home.Day);
        Assert.Equal(8, Home.Clock);
        Assert.False(Home.IsOut);
    }

    // The flush after the start writes what the load logged; roots of one name keep a text each, by their index.
    [Fact]
    public void TheFlushWritesTheLoadsLogsAndEachRootsText()
    {
        Debug.Log("loaded");
        new GameObject("Twin").AddComponent<UnityEngine.UI.Text>().text = "a";
        new GameObject("Twin").AddComponent<UnityEngine.UI.Text>().text = "b";
        StringWriter output = new StringWriter();
        // An empty line only flushes. Roots of one name are told apart by index, so [1] is the
        // second "Twin".
        Host.Run("", output);
        Assert.Contains("log: loaded", output.ToString());
        Assert.Contains("Twin[1]: b", output.ToString());
        output = new StringWriter();
        // A second flush writes neither again. Only new logs and changed texts appear.
        Host.Run("", output);
        Assert.DoesNotContain("Twin", output.ToString());
    }

    // An argument that the method's parameter cannot take is refused, and the session goes on.
    [Fact]
    public void AnArgumentOfAnotherTypeIsRefused()
    {
        StringWriter output = new StringWriter();
        // "red" does not fit Skin's parameter. The line is reported, yet Run still returns true.
        Assert.True(Host.Run("send UIRoot/SetUp Skin red", output));
        Assert.Contains("cannot do: send UIRoot/SetUp Skin red", output.ToString());
    }
}
