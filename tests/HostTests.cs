/*
 * Runs the game's entry point on the Map scene, feeding stdin a script of press, frames and show
 * commands, and checks the printed scene changes and slider line. The console streams are restored
 * in finally, so a failure doesn't leave later output going into the StringWriter.
 */
using System;
using System.IO;
using Xunit;

public class HostTests : GameTest
{
    [Fact]
    public void TheStartGoesFromTheMapThroughALevelAndBack()
    {
        var input = "press Unlocked(Clone) LoadLevel\nframes 300\nshow\npress GameController OpenMenu\npress GameController Quit\nframes 1\n";
        var output = new StringWriter();
        var stdin = Console.In;
        var stdout = Console.Out;
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        try
        {
            typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "Map" } });
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
        }
        var text = output.ToString();
        Assert.StartsWith("scene Map\nscene Loading\nscene GenerationLevel\n", text);
        Assert.Contains("Slider Energy: 50\n", text);
        Assert.EndsWith("scene Map\n", text);
    }
}
