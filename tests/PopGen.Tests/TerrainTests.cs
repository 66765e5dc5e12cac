/*
 * Checks the terrain commands Fill, Island, Smooth and Bump on a 128 by 128 grid of heights. Some
 * tests go through the User helper, which starts the windows and runs commands by name. Others
 * call Run on a Generator from Recorder and then read _state._heights, _undo and the recorded
 * errors and progress lines. Together they cover height limits, the map wrapping at its edges,
 * selection masks, undo, and bad parameters that must leave the state untouched.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Gui;
using PopGen;
using Xunit;

public class TerrainTests
{
    /// <summary>
    /// Cast&lt;int&gt; walks every element of the rectangular array, so this returns the highest
    /// cell anywhere on the map.
    /// </summary>
    private static int Max(int[,] heights)
    {
        return heights.Cast<int>().Max();
    }

    [Fact]
    public void IslandRaisesHillsOutOfTheSea()
    {
        MapForm map = User.Start();
        User.Run("Fill", "0");
        User.Run("Island", "5", "0", "10", "300", "0");
        // At least one island reaches the full height of 300.
        Assert.Equal(300, Max(User.State._heights));
        // Land is read as a percentage, and five small islands on a 16384-cell map cover only a
        // few percent.
        Assert.InRange(User.Stat("Land"), 1, 9);
        // Undo brings back the all-zero map left by the Fill.
        User.Find<Button>(map, "buttonUndo").PerformClick();
        Assert.Equal(0, Max(User.State._heights));
    }

    [Fact]
    public void SmoothSoftensTheSlopes()
    {
        User.Start();
        User.Run("Fill", "0");
        User.Run("Island", "1", "1", "10", "300", "0");
        // A cloned snapshot keeps the old heights even if Smooth edits the grid in place.
        int[,] before = (int[,])User.State._heights.Clone();
        User.Run("Smooth", "3", "0");
        int[,] after = User.State._heights;
        Assert.True(Max(after) <= 300);
        // A plateau holds only the heights 0 and 300, so any cell strictly between them must come
        // from smoothing.
        Assert.Contains(after.Cast<int>(), h => h > 0 && h < 300);
        Assert.NotEqual(before.Cast<int>(), after.Cast<int>());
    }

    [Fact]
    public void BumpMovesEachBlockOfLandByOneDelta()
    {
        User.Start();
        User.Run("Fill", "0");
        User.Run("Island", "6", "1", "20", "500", "0");
        int[,] before = (int[,])User.State._heights.Clone();
        User.Run("Bump", "8", "-50", "50");
        int[,] after = User.State._heights;
        int moved = 0;
        // The map splits into 256 blocks of 8 by 8, 16 to a row; block 17, for example, covers x 8
        // to 15 and y 8 to 15.
        for (int block = 0; block < 256; block++)
        {
            var deltas = Enumerable.Range(0, 64)
                .Select(i => new { x = block % 16 * 8 + i % 8, y = block / 16 * 8 + i / 8 })
                .Where(c => before[c.x, c.y] > 0)
                .Select(c => after[c.x, c.y] - before[c.x, c.y]).Distinct().ToList();
            Assert.True(deltas.Count <= 1);
            moved += deltas.Count(d => d != 0);
        }
        // The delta range includes 0, so the test asks only that some block moved.
        Assert.True(moved > 0);
        for (int x = 0; x < 128; x++)
        {
            for (int y = 0; y < 128; y++)
            {
                // Bumping never turns land into sea or sea into land.
                Assert.Equal(before[x, y] == 0, after[x, y] == 0);
            }
        }
    }

    [Fact]
    public void IslandsRaiseButNeverLowerAndWrapAroundTheEdge()
    {
        Generator g = Recorder.Generator();
        bool[,] corner = new bool[128, 128];
        corner[0, 0] = true;
        g.Run(Command.Type.CMD_FILL, "500");
        // The mask selects only cell (0,0), and the last parameter of 1 makes Island use that
        // selection.
        g.Run(corner, Command.Type.CMD_ISLAND, "1", "0", "10", "800", "1");
        Assert.Equal(800, g._state._heights[0, 0]);
        // Cell (127,127) touches (0,0) diagonally across the wrap, so it is raised too.
        Assert.True(g._state._heights[127, 127] > 500);
        // At distance 10 the hill is lower than the 500 already there, and Island only raises, so
        // the cell keeps 500.
        Assert.Equal(500, g._state._heights[0, 10]);
        Assert.Equal(500, g._state._heights[64, 64]);

        // A hill falls to at least 1 at its rim; a plateau keeps its height out to the rim.
        g.Run(Command.Type.CMD_FILL, "0");
        g.Run(corner, Command.Type.CMD_ISLAND, "1", "0", "5", "300", "1");
        Assert.Equal(1, g._state._heights[0, 5]);
        Assert.Equal(0, g._state._heights[0, 6]);
        // No Fill comes first, so the earlier hill is still on the map.
        g.Run(corner, Command.Type.CMD_ISLAND, "1", "1", "5", "300", "1");
        // Cell (0,123) is 5 cells from the centre across the wrap (128 - 123 = 5).
        Assert.Equal(300, g._state._heights[0, 123]);
        // Cell (3,4) lies at distance 5 (a 3-4-5 triangle), while (4,4) lies at about 5.66,
        // outside the rim.
        Assert.Equal(300, g._state._heights[3, 4]);
        Assert.Equal(0, g._state._heights[4, 4]);
    }

    [Fact]
    public void AreaOneWithoutASelectionIsAnError()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_ISLAND, "1", "0", "10", "300", "1");
        g.Run(new bool[128, 128], Command.Type.CMD_ISLAND, "1", "0", "10", "300", "1");
        Assert.Equal(2, Recorder.Errors(g).Count);
        Assert.Equal("Nothing is selected.", Recorder.Errors(g)[0]);
        Assert.StartsWith("Too few cells", Recorder.Errors(g)[1]);
        // Neither failed run changed the map or added an undo entry.
        Assert.Equal(0, Max(g._state._heights));
        Assert.Empty(g._undo);
    }

    [Fact]
    public void SmoothModeZeroAveragesAcrossTheWrapAndModeOneKeepsTheCoast()
    {
        Generator g = Recorder.Generator();
        // With mode 0, the 900 spike averages over nine 3 by 3 cells into 900 / 9 = 100. That
        // value reaches the spike and each neighbour, (127,127) across the wrap included.
        g._state._heights[0, 0] = 900;
        g.Run(Command.Type.CMD_SMOOTH, "1", "0");
        Assert.Equal(100, g._state._heights[0, 0]);
        Assert.Equal(100, g._state._heights[127, 127]);
        Assert.Equal(0, g._state._heights[2, 0]);

        g = Recorder.Generator();
        g._state._heights[0, 0] = 900;
        g._state._heights[5, 5] = 1;
        // Mode 1 leaves sea cells at 0 and keeps land at 1 or more, so the land count stays at 2.
        g.Run(Command.Type.CMD_SMOOTH, "2", "1");
        Assert.Equal(0, g._state._heights[127, 127]);
        Assert.True(g._state._heights[0, 0] >= 1);
        Assert.Equal(1, g._state._heights[5, 5]);
        Assert.Equal(2, g._state._heights.Cast<int>().Count(h => h > 0));
        // Two passes report progress 0, then 0.5, then 1.
        Assert.Equal(new[] { "progress 0", "progress 0.5", "progress 1" }, Recorder.Of(g).Where(c => c.StartsWith("progress")).Take(3));
    }

    [Fact]
    public void BumpKeepsTheLandWithinOneTo1023()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_FILL, "1000");
        // A block size of 128 makes one block cover the whole map, and the fixed delta of +50 is
        // clamped at 1023.
        g.Run(Command.Type.CMD_BUMP, "128", "50", "50");
        Assert.Equal(1023, g._state._heights[9, 9]);
        // Every cell falls to the floor of 1 and none of them becomes sea.
        g.Run(Command.Type.CMD_BUMP, "5", "-1023", "-1023");
        Assert.All(g._state._heights.Cast<int>(), h => Assert.Equal(1, h));
    }

    [Fact]
    public void BadParametersAreReportedByNumberAndChangeNothing()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_FILL, "100");
        // The reference shows whether any later run replaces the state object.
        Generator.State state = g._state;
        // Clearing the recording leaves only the output of the four bad runs.
        Recorder.Of(g).Clear();
        g.Run(Command.Type.CMD_ISLAND, "5", "2", "10", "300", "0");
        g.Run(Command.Type.CMD_SMOOTH, "3", "x");
        g.Run(Command.Type.CMD_BUMP, "8", "50", "-50");
        g.Run(Command.Type.CMD_FILL, "1024");
        Assert.Equal(new[]
        {
            "Parameter 2 must be from 0 to 1.",
            "Parameter 2 must be a whole number.",
            "Min Delta must not be above Max Delta.",
            "Parameter 1 must be from 0 to 1023."
        }, Recorder.Errors(g));
        // No undo or log entry is recorded for the rejected runs.
        Assert.DoesNotContain(Recorder.Of(g), c => c.StartsWith("undo") || c.StartsWith("log"));
        Assert.Same(state, g._state);
        // Only the valid Fill at the start is on the undo stack.
        Assert.Single(g._undo);
    }
}
