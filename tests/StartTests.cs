using Xunit;

public class StartTests : Play
{
    [Fact]
    public void MainPageOpensAlone()
    {
        Start();
        Assert.Equal(new[] { "main" }, game.Pages());
        Assert.Contains("_playGame", game.Buttons());
    }
}
