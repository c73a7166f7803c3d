/*
 * Drives the level editor scene through clicks at fixed screen positions, then checks what it
 * draws, the section previews it builds, the level data it saves and loads back, and the switch to
 * a test drive and back again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
    /// <summary>
    /// Screen coordinates of the editor's menu column: MenuX is the x of every entry, and the other
    /// constants are the y of each entry.
    /// </summary>
    const float MenuX = 980, Menu = 40, Save = 110, LoadLevel = 180, Test = 250, Clear = 320, Quit = 400;

    /// <summary>
    /// Lists every object whose name contains "Sections/" with its world x, sorted by x and then by
    /// name, so the expected arrays below do not depend on scene order.
    /// </summary>
    static (string, float)[] Previews() =>
        Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name.Contains("Sections/"))
            .Select(t => (t.gameObject.name, t.position.x)).OrderBy(p => p.Item2).ThenBy(p => p.Item1).ToArray();

    static void Confirm() => Click(510, 370);

    [Fact]
    public void SectionsChosenPerSegmentAreSavedAndLoadedByName()
    {
        Load("Creator");
        Click(250, 540);
        Click(250, 540);
        Click(760, 30);
        Click(990, 280);
        Click(250, 540);
        Frames(1);
        Assert.True(Drawn("Section : 2"));
        Assert.Equal(10, Camera.main.transform.position.x);
        // The segment at x 0 holds an enemy section and an object section, and the segment at x 10
        // holds one enemy section.
        var built = new[] { ("Enemy Sections/02(Clone)", 0f), ("Object Sections/32(Clone)", 0f), ("Enemy Sections/01(Clone)", 10f) };
        Assert.Equal(built, Previews());

        Click(MenuX, Menu);
        Click(MenuX, Save);
        Host.Type("Mine");
        Confirm();
        var saved = new LevelHelper();
        saved.Init();
        // The saved enemy string has 25 two-digit fields joined by '|', with "00" for each unused
        // segment; segment 0 holds "02" and segment 1 holds "01", matching the previews built
        // above.
        var fields = Enumerable.Repeat("00", 25).ToArray();
        fields[0] = "02";
        fields[1] = "01";
        Assert.Equal(string.Join("|", fields), saved.GetLevel("Mine").EnemiesString);
        Assert.StartsWith("32|00|", saved.GetLevel("Mine").ObjectsString);

        // Clearing must remove every preview, and loading the saved level must then rebuild
        // exactly the same three.
        Click(MenuX, Clear);
        Frames(1);
        Assert.Empty(Previews());
        Click(MenuX, LoadLevel);
        Click(340, 150);
        Confirm();
        Frames(1);
        Assert.Equal(built, Previews());
    }

    [Fact]
    public void AnEmptyNameOrAnUnknownLevelGetsItsMessage()
    {
        Load("Creator");
        Click(MenuX, Menu);
        Click(MenuX, Save);
        Confirm();
        Frames(1);
        Assert.True(Drawn("Please supply a name for the level."));
        // With an empty name nothing is saved, so no level file exists yet.
        Assert.False(System.IO.File.Exists(new LevelHelper().GetFileDataPath()));

        // "Nope" has never been saved, so trying to load it must draw the not-found message.
        Host.Type("Nope");
        Frames(1);
        Click(MenuX, Menu);
        Click(MenuX, Menu);
        Click(MenuX, LoadLevel);
        Confirm();
        Frames(1);
        Assert.True(Drawn("Level not found."));

        Click(MenuX, Menu);
        Click(MenuX, Menu);
        Click(MenuX, Quit);
        Assert.Equal("Menu", Host.Scene);
    }

    [Fact]
    public void TheTestDriveFliesTheLevelAndReturnsToIt()
    {
        Load("Creator");
        Click(250, 540);
        Click(MenuX, Menu);
        Click(MenuX, Test);
        Assert.Equal("GenerationLevel", Host.Scene);
        Assert.True(sGlobal.GetInstance().TESTING);
        Assert.Equal(10, GameObject.Find("Enemy Sections/01(Clone)").transform.position.x);

        Press("GameController", "Quit");
        Frames(2);
        Assert.Equal("Creator", Host.Scene);
        // Coming back from the test drive restores the editor with its single preview at x 0.
        Assert.Equal(new[] { ("Enemy Sections/01(Clone)", 0f) }, Previews());
    }
}
