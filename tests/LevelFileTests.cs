/*
 * Checks two level stores whose saves must load back in new instances. LevelHelper keeps player
 * levels. FileHelper reads and rewrites StandardLevels.xml under Application.dataPath.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFileTests : GameTest
{
    static LevelInfo Level(string name, string enemies, string objects) =>
        new LevelInfo { LevelName = name, EnemiesString = enemies, ObjectsString = objects };

    [Fact]
    public void SavedLevelsLoadBackAndASameNamedLevelIsReplaced()
    {
        var levels = new LevelHelper();
        // With this run's empty data folder Init reports that nothing loaded; after a save it
        // returns an empty string.
        Assert.Equal("Levels not loaded", levels.Init());
        Assert.Equal("Level Added", levels.AddLevel(Level("A", "01", "02")));
        Assert.Equal("Level Added", levels.AddLevel(Level("B", "03", "04")));
        // A name already present is replaced in place, so A keeps its first position but now holds
        // 05 and 06.
        Assert.Equal("Level found, updating Level ...", levels.AddLevel(Level("A", "05", "06")));
        levels.Save();

        var loaded = new LevelHelper();
        Assert.Equal("", loaded.Init());
        Assert.Equal(new[] { "A", "B" }, loaded.Levels.Select(l => l.LevelName));
        Assert.Equal("05", loaded.GetLevel("A").EnemiesString);
        // A name that isn't stored gives a level whose strings are null, not a null result.
        Assert.Null(loaded.GetLevel("C").EnemiesString);
    }

    [Fact]
    public void StandardLevelsAreLookedUpAndSavedByName()
    {
        var standard = new FileHelper();
        standard.Init();
        var seven = standard.GetStandardLevel("7");
        Assert.Equal("00|01|01|01|01|01|01|04|03|00|01|04|00|01|07|00|01|02|04|01|04|08|00|01|10", seven.EnemiesString);
        Assert.Equal("10|00|00|00|09|03|01|02|25|00|00|00|04|00|00|04|00|31|00|01|00|00|02|04|00", seven.ObjectsString);
        // The file holds levels up to 50, so 51 is missing and comes back with a null name.
        Assert.Null(standard.GetStandardLevel("51").LevelName);

        var original = Application.dataPath;
        // dataPath points at a temp copy of the standard file so these saves leave the real one
        // alone; finally restores the path.
        Application.dataPath = Directory.CreateTempSubdirectory("game-data").FullName;
        try
        {
            var file = Path.Combine(Application.dataPath, "Resources", "StandardLevels.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Copy(Path.Combine(original, "Resources", "StandardLevels.xml"), file);
            standard.Init();
            standard.SaveStandardLevel(Level("51", "01", "02"));
            standard.SaveStandardLevel(Level("3", "05", "06"));
            Assert.Equal("01", standard.GetStandardLevel("51").EnemiesString);
            // Saving 51 adds an entry and saving 3 replaces one, so the file goes from 50 to 51
            // level entries.
            Assert.Equal(51, File.ReadAllLines(file).Count(l => l.Contains("LevelName=")));
            var next = new FileHelper();
            next.Init();
            Assert.Equal("02", next.GetStandardLevel("51").ObjectsString);
            // A second save of 51 from another instance updates that entry rather than adding a
            // duplicate, as the single match below shows.
            next.SaveStandardLevel(Level("51", "03", "04"));

            var last = new FileHelper();
            last.Init();
            Assert.Equal("03", last.GetStandardLevel("51").EnemiesString);
            // Level 7 must still equal what was read before the file was rewritten.
            Assert.Equal(seven, last.GetStandardLevel("7"));
            Assert.Equal("06", last.GetStandardLevel("3").ObjectsString);
            Assert.Single(File.ReadAllLines(file), l => l.Contains("LevelName=\"51\""));
        }
        finally
        {
            Directory.Delete(Application.dataPath, true);
            Application.dataPath = original;
        }
    }
}
