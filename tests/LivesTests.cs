/*
 * Checks LifeManager, which keeps lives and the next-life time in PlayerPrefs, and the random
 * delay of the loading scene.
 */
using UnityEngine;
using Xunit;

public class LivesTests : GameTest
{
    [Fact]
    public void ALifeComesBackOnceItsIntervalHasPassed()
    {
        // One life with the next due a second ago: loading the map grants it and starts a new
        // 600-second wait, so 597 to 599 seconds remain.
        SaveLives(1, -1);
        Load("Map");
        var lives = Find<LifeManager>();
        Assert.Equal(2, lives.lives);
        Assert.Equal(2, PlayerPrefs.GetInt("lives"));
        Assert.InRange(lives.SecondsRemaining(), 597, 599);
    }

    [Fact]
    public void LivesAreSpentDownToZeroAndBoughtUpToThree()
    {
        Load("Map");
        var lives = Find<LifeManager>();
        Assert.Equal(3, lives.lives);
        Assert.True(lives.SubtractLife());
        Assert.InRange(lives.SecondsRemaining(), 599, 600);
        Assert.True(lives.SubtractLife() && lives.SubtractLife());
        Assert.False(lives.CheckLife());
        Assert.False(lives.SubtractLife());
        Assert.Equal(0, PlayerPrefs.GetInt("lives"));

        // Four buys from zero stop at three.
        for (int i = 0; i < 4; i++)
            lives.BuyLife();
        Assert.Equal(3, lives.lives);
        Assert.True(lives.CheckLife());
    }

    [Fact]
    public void TheLoadingScreenLoadsTheLevelAfterTwoAndAHalfToThreeAndAHalfSeconds()
    {
        sGlobal.GetInstance().LEVEL_Enemies = "00";
        sGlobal.GetInstance().LEVEL_Objects = "00";
        Load("Loading");
        // At 60 frames a second, 148 frames is just under 2.5 s and 212 just over 3.5 s, so the
        // delay must fall between.
        Frames(148);
        Assert.Equal("Loading", Host.Scene);
        Frames(64);
        Assert.Equal("GenerationLevel", Host.Scene);
    }
}
