/*
 * Checks the reporter scene. The dialog box slides from x 560 to 0 within half a second with its
 * text still empty, and Next leaves the scene for the game one frame later. Parallel runs are
 * turned off for the whole assembly, since every test drives the one static Host.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReporterTests
{
    [Fact]
    public void DialogSlidesInFromOffscreenWithTheReportersLine()
    {
        Scenes.Register();
        Host.Load("Reporter");
        GameObject dialogBox = Host.Find("Dialog Box");
        Assert.Equal(560f, dialogBox.transform.position.x);

        Host.Run(0.5f);

        Assert.Equal(0f, dialogBox.transform.position.x);
        Assert.Contains("Dialog Text pos=(0.00, 0.00, 0.00) rot=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"\"", Host.Describe());
    }

    [Fact]
    public void NextLoadsTheGame()
    {
        Scenes.Register();
        Host.Load("Reporter");
        Host.Frame(Object.FindObjectOfType<ReporterSceneController>().OnNextButtonPressed);

        Host.Frame();

        Assert.Null(Host.Find("Dialog Box"));
        Assert.NotNull(Object.FindObjectOfType<GameRoundController>());
    }
}
