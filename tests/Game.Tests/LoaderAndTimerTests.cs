/*
 * Checks two timed scripts against a simulated clock. The loader must switch to the main menu
 * between 1.9 and 2.1 seconds, and never while time is paused. The countdown must show minutes and
 * seconds, then fail the level only once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoaderAndTimerTests : Scene
{
    [Fact]
    public void LoaderLoadsMainMenuAfterTwoSeconds()
    {
        Script<LoadMainMenu>();
        Engine.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LoaderWaitsWhilePaused()
    {
        Time.timeScale = 0;
        Script<LoadMainMenu>();
        Engine.Run(5);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void TimerCountsDownAndFailsTheLevelOnce()
    {
        ConstantClass.isLevelFailed = false;
        var panel = Hidden("FailPanel");
        Script<GamePlayGenericUIScript>(s => (s.FailPanel, s.gp) = (panel, Add<GooglePlugin>().gameObject));
        var text = Add<Text>();
        // 125.7 seconds is 2 minutes and 5.7 seconds, so after one frame the text should read
        // "02:05".
        Script<TimerCounter>(t => (t.TimerMinutesText, t.mytime) = (text, 125.7f));
        Engine.Frame();
        Assert.Equal("02:05", text.text);
        Engine.Run(126);
        Assert.True(panel.activeSelf);
        Assert.True(ConstantClass.isLevelFailed);
        // Hiding the panel by hand and running one more second shows that the finished timer does
        // not open it again.
        panel.SetActive(false);
        Engine.Run(1);
        Assert.False(panel.activeSelf);
    }
}
