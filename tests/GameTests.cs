using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void QuitButtonsAskTheApplicationToQuit()
    {
        new GameObject().AddComponent<QuitGame>().Quit();
        Assert.True(Application.quitAsked);
        Application.quitAsked = false;
        new GameObject().AddComponent<QuitTheGame>().Quit();
        Assert.True(Application.quitAsked);
    }
}
