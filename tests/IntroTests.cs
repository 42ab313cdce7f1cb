/*
 * Checks the Intro scene: its cutscene starts paused, loading shows the panel and hides skip,
 * GamePlay arrives between 70 and 85 frames later, and FirstTimeRun is saved as 1.
 */
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

public class IntroTests : Play
{
    public IntroTests() : base("Intro") { }

    [Fact]
    public void LoaderPausesTheCutsceneThenLoadsGamePlayAndSavesTheFirstRun()
    {
        Assert.True(Get<PlayableDirector>("Timeline").paused);
        Run("send LevelLoader LoadScene");
        Assert.True(Obj("IntroLoadingPanel").activeSelf);
        Assert.False(Obj("SkipButton").activeSelf);
        Run("frames 70");
        Assert.Equal("Intro", Engine.sceneName);
        Run("frames 15");
        Assert.Equal("GamePlay", Engine.sceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTimeRun"));
    }
}
