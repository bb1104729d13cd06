using Xunit;

public class SmokeTest : GameTest
{
    [Fact]
    public void Starts()
    {
        Wait(1);
        NoErrors();
    }
}
