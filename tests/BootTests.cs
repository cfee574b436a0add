/*
 * Checks that booting reaches the main menu, starts the ad service and logs the menu screen to
 * analytics exactly once.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootOpensTheMainMenuAndLogsTheScreen()
    {
        using var game = new Game();
        game.Do("wait 1");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.True(Game.Logged("Ads: initialized"));
        Assert.Equal(1, Game.Count("Analytics: screen mainMenu"));
    }
}
