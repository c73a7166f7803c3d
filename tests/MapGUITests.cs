/*
 * Drives the MapGUI scene by clicking screen points and checks Host.Controls for the labels drawn.
 * A click on the first level spends a life and loads it, and a locked level does nothing. The
 * arrow turns the page. Running out of lives offers an ad, and Quit in the menu stores scores.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MapGUITests : GameTest
{
    const string OutOfLives = "You are currently out of lives you can wait, ";

    [Fact]
    public void ClickingALevelSpendsALifeAndLoadsIt()
    {
        Load("MapGUI");
        Click(100, 100);
        Assert.Equal(2, Find<LifeManager>().lives);
        Assert.Equal(0, sGlobal.GetInstance().LEVEL_Index);
        Assert.Equal("00|03|01|02|00|01|00|03|01|02|00|04|01|03|01|00|01|02|00|03|01|00|00|00|04", sGlobal.GetInstance().LEVEL_Objects);
        // The scene turns to Loading only after about a second of frames.
        Frames(65);
        Assert.Equal("Loading", Host.Scene);
    }

    [Fact]
    public void ALockedLevelDoesNothingAndTheArrowTurnsThePage()
    {
        Load("MapGUI");
        Click(300, 100);
        Frames(65);
        Assert.Equal("MapGUI", Host.Scene);
        Assert.Equal(3, Find<LifeManager>().lives);

        PPAccess.GetInstance().SetLevelScore(9, 5000);
        Click(990, 280);
        Frames(1);
        Assert.True(Drawn("11"));
        Assert.True(Drawn("TexMovLft"));
    }

    [Fact]
    public void OutOfLivesThePopupOffersAnAdAndFailingItTellsOfTheNetwork()
    {
        SaveLives(0, 600);
        Load("MapGUI");
        Click(100, 100);
        Frames(1);
        int minutes = (int)(Find<LifeManager>().SecondsRemaining() / 60);
        Assert.True(Drawn(OutOfLives + minutes + " minutes or Watch an ad"));
        Assert.True(Drawn("Waiting..."));
        // While the out-of-lives popup shows, the level label 1 isn't drawn.
        Assert.False(Drawn("1"));

        // With no ad ready, the ad button gives the network message; the button at 440, 310 closes
        // it and the level labels come back.
        Click(600, 310);
        Frames(1);
        Assert.True(Drawn("No network found, please check you network to continue"));
        Click(440, 310);
        Frames(1);
        Assert.True(Drawn("1"));

        Click(100, 100);
        // The next ad reports Skipped, and even so the click leaves one life.
        Advertisement.ReadyForTest(ShowResult.Skipped);
        Frames(1);
        Assert.True(Drawn("Show Ad"));
        Click(600, 310);
        Assert.Equal(1, Find<LifeManager>().lives);
    }

    [Fact]
    public void QuitInTheMenuStoresProgress()
    {
        Load("MapGUI");
        PPAccess.GetInstance().SetLevelScore(0, 800);
        Click(980, 40);
        Frames(1);
        Assert.True(Drawn("Close"));
        Click(980, 110);
        Assert.Equal("Main", Host.Scene);
        ReloadPrefs();
        Assert.Equal(800, PPAccess.GetInstance().GetLevelScores(0));
    }
}
