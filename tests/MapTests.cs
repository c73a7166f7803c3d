/*
 * Exercises UIMap in the Map scene through SendMessage presses, then checks what PlayerPrefs,
 * LifeManager and sGlobal hold. Picking a level writes its strings, index, mean score and ground
 * colour into sGlobal and spends a life, and Loading follows about a second later. Saved scores
 * decide which buttons unlock and which medal shows. Pages run from levels 1 to 50, ten at a time.
 * With no lives a panel leads to an ad. Leaving by Hangar, Exit or Escape stores progress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    static UIMap LoadMap()
    {
        Load("Map");
        return Find<UIMap>();
    }

    /// <summary>
    /// Reads every Text under LevelPanel in hierarchy order, which gives the level numbers on the
    /// page.
    /// </summary>
    static string[] ButtonLabels() =>
        Named("LevelPanel").GetComponentsInChildren<Text>().Select(t => t.text).ToArray();

    [Fact]
    public void PickingALevelSpendsALifeAndLoadsItAfterASecond()
    {
        LoadMap();
        Press("Unlocked(Clone)", "LoadLevel");
        Assert.Equal(2, Find<LifeManager>().lives);
        var level = sGlobal.GetInstance();
        Assert.Equal("00|00|00|00|01|00|01|00|01|00|01|00|00|01|00|01|01|00|01|01|00|01|01|01|00", level.LEVEL_Enemies);
        Assert.Equal(0, level.LEVEL_Index);
        Assert.Equal(1250, level.LEVEL_MeanScore);
        Assert.Equal(new Palette().GetColor(eColor.Grey), level.LEVEL_GroundColor);

        // A second pick while the first is pending spends no further life.
        Press("Unlocked(Clone)", "LoadLevel");
        Assert.Equal(2, Find<LifeManager>().lives);
        // The switch to Loading comes between 55 and 65 frames after the pick.
        Frames(55);
        Assert.Equal("Map", Host.Scene);
        Frames(10);
        Assert.Equal("Loading", Host.Scene);
    }

    [Fact]
    public void LevelsUnlockByThePreviousScoreAndShowTheirMedal()
    {
        // A level opens when the one before has a high enough score: 1300 and 1750 open levels 2
        // and 3, but 900 doesn't open level 4. The same scores give Silver, Gold and no medal.
        PPAccess.GetInstance().SetLevelScore(0, 1300);
        PPAccess.GetInstance().SetLevelScore(1, 1750);
        PPAccess.GetInstance().SetLevelScore(2, 900);
        PPAccess.GetInstance().Store();
        LoadMap();

        var buttons = Named("LevelPanel").transform;
        Assert.Equal(10, buttons.childCount);
        var names = Enumerable.Range(0, 10).Select(i => buttons.GetChild(i).gameObject.name).ToArray();
        Assert.Equal(new[] { "Unlocked(Clone)", "Unlocked(Clone)", "Unlocked(Clone)", "Locked(Clone)" }, names.Take(4));
        Assert.All(names.Skip(4), n => Assert.Equal("Locked(Clone)", n));
        var medals = Enumerable.Range(0, 3).Select(i => buttons.GetChild(i).GetComponent<UIMapButton>().Medal).ToArray();
        Assert.Equal("Silver", medals[0].sprite.name);
        Assert.Equal("Gold", medals[1].sprite.name);
        Assert.False(medals[2].gameObject.activeSelf);
    }

    [Fact]
    public void TheMapReopensOnTheStoredPageAndPagesUpAndDown()
    {
        // All fifty levels are scored, so every page opens; page index 2 is the third page, levels
        // 21 to 30.
        for (int i = 0; i < 50; i++)
            PPAccess.GetInstance().SetLevelScore(i, 2000);
        PPAccess.GetInstance().Store();
        sGlobal.GetInstance().LEVEL_PageIndex = 2;
        var map = LoadMap();
        Assert.Equal(Enumerable.Range(21, 10).Select(n => n.ToString()), ButtonLabels());
        Assert.True(Active(map.PageUpButton) && Active(map.PageDnButton));
        Assert.Equal("Sky 3", map.TopBack.material.name);

        // Two increases reach the last page, 41 to 50, which hides the up button; four decreases
        // then come back to the first page, which hides the down button.
        Press("UIMap", "IncreasePage");
        Press("UIMap", "IncreasePage");
        Frames(1);
        Assert.Equal(Enumerable.Range(41, 10).Select(n => n.ToString()), ButtonLabels());
        Assert.False(Active(map.PageUpButton));
        Assert.True(Active(map.PageDnButton));

        for (int i = 0; i < 4; i++)
            Press("UIMap", "DecreasePage");
        Frames(1);
        Assert.Equal(Enumerable.Range(1, 10).Select(n => n.ToString()), ButtonLabels());
        Assert.True(Active(map.PageUpButton));
        Assert.False(Active(map.PageDnButton));
    }

    /// <summary>
    /// With no lives and the next one ten minutes off, picking the first level opens the
    /// out-of-lives panel instead of loading.
    /// </summary>
    static UIMap PickLevelWithNoLives()
    {
        SaveLives(0, 600);
        var map = LoadMap();
        Press("Unlocked(Clone)", "LoadLevel");
        return map;
    }

    [Fact]
    public void WithNoLivesTheLevelStaysAndThePanelGivesTheMinutesLeft()
    {
        var map = PickLevelWithNoLives();

        // The message shows whole minutes, so the expected text truncates the remaining seconds
        // the same way.
        int minutes = (int)(Find<LifeManager>().SecondsRemaining() / 60);
        Assert.Equal("You are currently out of lives you can wait, " + minutes + " minutes or Watch an ad", map.LivesMessageText.text);
        Assert.True(Active(map.OutOfLivesPanel));
        Assert.False(Active(map.LevelPanel));
        // After 120 more frames the scene is still Map, so no load was queued.
        Frames(120);
        Assert.Equal("Map", Host.Scene);
    }

    [Fact]
    public void AFinishedAdGivesALifeAndAFailedOneOpensTheNetworkPanel()
    {
        var map = PickLevelWithNoLives();
        // No ad is ready yet, so watching one opens the network panel and grants nothing.
        Press("UIMap", "WatchAd");
        Assert.True(Active(map.NetworkIssuePanel));
        Assert.Equal(0, Find<LifeManager>().lives);

        Press("UIMap", "CloseNetworkIssuePanel");
        // With a finished result ready, the ad adds a life and the map goes back to the level
        // panel.
        Advertisement.ReadyForTest(ShowResult.Finished);
        Press("UIMap", "WatchAd");
        Assert.Equal(1, Find<LifeManager>().lives);
        Assert.False(Active(map.OutOfLivesPanel));
        Assert.True(Active(map.LevelPanel));
        Assert.False(Active(map.NetworkIssuePanel));
    }

    [Fact]
    public void TheLifeSlidersShowLivesAndTheOneRegenerating()
    {
        SaveLives(1, 300);
        var map = LoadMap();
        // The second slider shows how far the regenerating life has come: with 300 of 600 seconds
        // left it sits near 0.5.
        float regenerating = 1 - Find<LifeManager>().SecondsRemaining() / 600;

        Assert.Equal(1, map.LifeDisplay1.value);
        Assert.Equal(regenerating, map.LifeDisplay2.value);
        Assert.InRange(map.LifeDisplay2.value, 0.01f, 0.99f);
        Assert.Equal(0, map.LifeDisplay3.value);
    }

    [Fact]
    public void HighScoresListLevelsUpToTheFirstUnplayed()
    {
        // Levels 1 and 2 are listed; level 3 has no score, so the list stops there and level 4's
        // 500 isn't shown.
        PPAccess.GetInstance().SetLevelScore(0, 1200);
        PPAccess.GetInstance().SetLevelScore(1, 900);
        PPAccess.GetInstance().SetLevelScore(3, 500);
        PPAccess.GetInstance().Store();
        var map = LoadMap();

        Press("UIMap", "ShowHighScoresPanel");
        Assert.Equal("Level 1 : Score 1200\nLevel 2 : Score 900\n", map.HighScoresText.text);
        Assert.True(Active(map.HighScoresPanel));
        Assert.False(Active(map.MenuButton) || Active(map.LevelPanel));
        Press("UIMap", "CloseHighScoresPanel");
        Assert.True(Active(map.MenuButton) && Active(map.LevelPanel) && Active(map.PageUpButton));
    }

    [Fact]
    public void TheMenuTogglesAndHidesTheLevels()
    {
        var map = LoadMap();
        Press("UIMap", "OpenMenu");
        Assert.True(Active(map.MenuPanel));
        Assert.False(Active(map.LevelPanel) || Active(map.PageUpButton));
        Press("UIMap", "OpenMenu");
        Assert.False(Active(map.MenuPanel));
        Assert.True(Active(map.LevelPanel) && Active(map.PageUpButton));

        // OnReadyForRecording copies its argument into Variables.RecordingSupported.
        map.OnReadyForRecording(true);
        Assert.True(Variables.RecordingSupported);
        map.OnReadyForRecording(false);
        Assert.False(Variables.RecordingSupported);
    }

    [Fact]
    public void LeavingTheMapStoresProgress()
    {
        // Each way out stores progress, and ReloadPrefs after each shows it. Cores reach 12
        // because the reload brings back the 7 stored by Exit before 5 more are added.
        LoadMap();
        PPAccess.GetInstance().SetLevelScore(4, 321);
        Press("UIMap", "LoadHangar");
        Frames(1);
        Assert.Equal("Hangar", Host.Scene);
        ReloadPrefs();
        Assert.Equal(321, PPAccess.GetInstance().GetLevelScores(4));

        LoadMap();
        PPAccess.GetInstance().AddCores(7);
        Press("UIMap", "ExitMap");
        Frames(1);
        Assert.Equal("Main", Host.Scene);
        ReloadPrefs();
        Assert.Equal(7, PPAccess.GetInstance().GetCores());

        LoadMap();
        PPAccess.GetInstance().AddCores(5);
        Host.Key(KeyCode.Escape);
        Frames(1);
        Assert.Equal("Main", Host.Scene);
        ReloadPrefs();
        Assert.Equal(12, PPAccess.GetInstance().GetCores());
    }
}
