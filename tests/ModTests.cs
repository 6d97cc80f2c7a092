/*
 * Plays the mod in the stand-in game, started afresh in a new folder, as a player would.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ModTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own temp folder as the
    /// working directory, and no settings file carries over.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    private string Play(string input)
    {
        var bin = AppContext.BaseDirectory;
        var game = Process.Start(new ProcessStartInfo("dotnet", $"{bin}Stubs.dll {bin}ColdIt.dll")
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        });
        game.StandardInput.Write(input);
        // Closing input ends the game's read loop, so ReadToEnd can return.
        game.StandardInput.Close();
        return game.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void SettingsSliderIsSavedAndSeedsTheWorld()
    {
        // The options run saves -40, and create then lowers each tile by 40, so 15 becomes -25 and
        // -5.5 becomes -45.5.
        Assert.Equal("ColdIt\nDefault Temperature Modifier: -100°C\nGlobal Temperature Modifier: -40°C\n"
            + "[ColdIt] Applied temperature modifier: -40°C\n-25 -20 -45.5\n", Play("options\n-40\ncreate\n\n15 20 -5.5\n"));
        // The second run reads -40 from the same folder; the load world keeps -30 -40 unchanged.
        Assert.EndsWith("-40°C\n-30 -40\n-30 -40\n", Play("create\n\n10 0\nload\n-30 -40\n"));
    }

    [Fact]
    public void WorldCreationSliderReachesTheWorldAndTheSettings()
    {
        Assert.EndsWith("-15 -30\nColdIt\nDefault Temperature Modifier: -30°C\n", Play("create\n-30\n15 0\noptions\n"));
    }
}
