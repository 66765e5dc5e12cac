/*
 * Checks the commands that place things on the map: reincarnation sites with followers, buildings,
 * stone heads, plain objects, trees, wildies and markers. The first group drives them through the
 * command panel over islands and reads the map window's statistics; the second builds a Recorder
 * generator, runs commands on it directly and reads back the error messages its observer kept.
 * Distances are measured on the 128-cell map with wrapping at both edges, so no two cells lie
 * farther apart than the square root of 64² + 64², about 90.5.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gui;
using PopGen;
using Xunit;

public class ObjectTests
{
    /// <summary>
    /// Takes the shorter way round in each axis: cells 2 and 126 are 4 apart, not 124.
    /// </summary>
    private static double Distance(Point a, Point b)
    {
        int dx = Math.Min(Math.Abs(a.X - b.X), 128 - Math.Abs(a.X - b.X));
        int dy = Math.Min(Math.Abs(a.Y - b.Y), 128 - Math.Abs(a.Y - b.Y));
        return Math.Sqrt(dx * dx + dy * dy);
    }

    private static List<Generator.MapObject> Objects(int type)
    {
        return User.State._objects.Where(o => o._type == type).ToList();
    }

    /// <summary>
    /// A fresh water map with the islands the Island command raises, for the commands that need
    /// land.
    /// </summary>
    private static void Islands()
    {
        User.Start();
        User.Run("Fill", "0");
        User.Run("Island", "5", "0", "10", "300", "0");
    }

    [Fact]
    public void RSGenPutsTwoSitesFarApartWithTheirFollowers()
    {
        Islands();
        // Tribes 0 and 1 each get a site and 5 followers of model 2; the second site keeps at
        // least 40 cells from the first.
        User.Run("RSGen", "0", "5", "2", "0");
        User.Run("RSGen", "1", "5", "2", "40");
        List<Generator.MapObject> sites = Objects(6);
        Assert.Equal(new[] { 0, 1 }, sites.Select(o => o._tribe));
        Assert.True(Distance(sites[0]._cell, sites[1]._cell) >= 40);
        Assert.Equal(10, Objects(1).Count(o => o._model == 2 && o._tribe < 2));
        // 2 sites plus 10 followers.
        Assert.Equal(12, User.Stat("Objects"));
    }

    [Fact]
    public void BuildPutsTheBuildingsAroundTheSiteAndNeedsOne()
    {
        Islands();
        User.Run("RSGen", "0", "5", "2", "0");
        // Tribe 0, ten counts summing to 2 + 9 = 11 buildings, all within 12 cells of the site.
        User.Run("Build", "0", "2", "1", "1", "1", "1", "1", "1", "1", "1", "1", "12");
        Point site = Objects(6)[0]._cell;
        Assert.Equal(11, Objects(2).Count);
        Assert.All(Objects(2), o => Assert.True(Distance(o._cell, site) <= 12 && o._tribe == 0));
        // Tribe 2 has no site, so Build opens an error box and adds no building.
        Assert.True(User.Run("Build", "2", "2", "1", "1", "1", "1", "1", "1", "1", "1", "1", "12"));
        Assert.Equal(11, Objects(2).Count);
    }

    [Fact]
    public void HeadPutsAStoneHeadWithItsDiscoveryBeside()
    {
        Islands();
        // The first four values become the head's trigger; values 5 and 6 give the discovery's
        // type 5 and model 6, placed next to the head either straight or diagonally, at 1 or √2.
        User.Run("Head", "1", "2", "3", "4", "5", "6", "10", "10");
        Generator.MapObject head = Objects(6).Single();
        Generator.MapObject discovery = Objects(5).Single();
        Assert.Equal(2, head._model);
        Assert.Equal(new[] { 1, 2, 3, 4 }, head._trigger);
        Assert.Equal(6, discovery._model);
        Assert.InRange(Distance(head._cell, discovery._cell), 1, 1.5);
        Assert.Equal(2, User.Stat("Objects"));
    }

    [Fact]
    public void ObjectPutsTheObjectsOnFreeLand()
    {
        Islands();
        // Four objects of model 3, type 6 and tribe 4, each on its own land cell.
        User.Run("Object", "4", "3", "6", "4", "0");
        Assert.Equal(4, Objects(6).Count(o => o._model == 3 && o._tribe == 4 && User.State._heights[o._cell.X, o._cell.Y] > 0));
        Assert.Equal(4, User.State._objects.Select(o => o._cell).Distinct().Count());
    }

    [Fact]
    public void TreesAndWildiesGrowNearTheWater()
    {
        Islands();
        // Trees of models 1 to 3 grow only near water, so their number is not fixed and only their
        // models are checked.
        User.Run("Trees", "40", "1", "2", "3", "3");
        Assert.NotEmpty(Objects(5));
        Assert.All(Objects(5), o => Assert.Contains(o._model, new[] { 1, 2, 3 }));
        User.Run("Wildies", "10", "3");
        Assert.NotEmpty(Objects(1));
        Assert.All(Objects(1), o => Assert.True(o._model == 1 && o._tribe == 4));
        Assert.Equal(User.State._objects.Count, User.Stat("Objects"));
    }

    [Fact]
    public void MarkerPutsMarkersAndUndoTakesThemAway()
    {
        MapForm map = User.Start();
        User.Run("Marker", "5", "0");
        // Five distinct cells show that no two markers share one; undo takes all five away.
        Assert.Equal(5, User.State._markers.Distinct().Count());
        Assert.Equal(5, User.Stat("Markers"));
        User.Find<Button>(map, "buttonUndo").PerformClick();
        Assert.Equal(0, User.Stat("Markers"));
    }

    [Fact]
    public void SitesKeepTheirDistanceAndFollowersTakeTheNearestCells()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_FILL, "100");
        // Tribe 0 takes 20 followers; its second site is refused; tribe 1's site keeps 64 away;
        // tribe 2 asks for 91, beyond the largest wrapped distance, so no cell is found.
        g.Run(Command.Type.CMD_RSGEN, "0", "20", "7", "0");
        g.Run(Command.Type.CMD_RSGEN, "0", "1", "7", "0");
        g.Run(Command.Type.CMD_RSGEN, "1", "0", "7", "64");
        g.Run(Command.Type.CMD_RSGEN, "2", "0", "7", "91");
        Assert.Equal(2, Recorder.Errors(g).Count);
        Assert.Equal("Tribe 0 has a reincarnation site already.", Recorder.Errors(g)[0]);
        Assert.StartsWith("Too few cells", Recorder.Errors(g)[1]);
        Point site = g._state._objects[0]._cell;
        double farthest = g._state._objects.Where(o => o._type == 1).Max(o => Distance(o._cell, site));
        // The 20 nearest cells are 4 at distance 1, 4 at √2, 4 at 2 and 8 at √5, so no follower
        // lies farther than √5.
        Assert.True(farthest <= Math.Sqrt(5));
        // Index 0 is tribe 0's site, 1 to 20 its followers and 21 tribe 1's site.
        Assert.True(Distance(g._state._objects[21]._cell, site) >= 64);
        Assert.Equal(22, g._state._objects.Count);
    }

    [Fact]
    public void BuildTakesTheModelsInOrderOrPlacesNothing()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_FILL, "100");
        g.Run(Command.Type.CMD_RSGEN, "3", "0", "0", "0");
        g.Run(Command.Type.CMD_BUILD, "3", "1", "1", "1", "1", "1", "1", "1", "1", "1", "1", "3");
        // One of each count places models 1, 2, 3, 4, 7, 5, 8, 6, 13, 15 in this order after the
        // site.
        Assert.Equal(new[] { 1, 2, 3, 4, 7, 5, 8, 6, 13, 15 }, g._state._objects.Skip(1).Select(o => o._model));
        g.Run(Command.Type.CMD_BUILD, "3", "30", "0", "0", "0", "0", "0", "0", "0", "0", "0", "3");
        // The 28 cells within distance 3 of the site, less the 10 buildings, leave 18; 30 are
        // wanted, so nothing is placed and the count stays 11.
        Assert.Equal(new[] { "Too few cells: 30 wanted, 18 found." }, Recorder.Errors(g));
        Assert.Equal(11, g._state._objects.Count);
    }

    [Fact]
    public void HeadsKeepTheirDistanceFromHeadsAndSites()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_FILL, "100");
        g.Run(Command.Type.CMD_RSGEN, "0", "0", "0", "0");
        // The first two heads fit with their 60-cell gaps; the third asks for 91, beyond the
        // largest wrapped distance; the fourth gives 12 for parameter 5, out of range.
        g.Run(Command.Type.CMD_HEAD, "0", "0", "0", "0", "11", "0", "0", "60");
        g.Run(Command.Type.CMD_HEAD, "0", "0", "0", "0", "11", "0", "60", "0");
        g.Run(Command.Type.CMD_HEAD, "0", "0", "0", "0", "11", "0", "91", "0");
        g.Run(Command.Type.CMD_HEAD, "0", "0", "0", "0", "12", "0", "0", "0");
        List<Generator.MapObject> heads = g._state._objects.Where(o => o._type == 6 && o._model == 2).ToList();
        Assert.Equal(2, heads.Count);
        Assert.True(Distance(heads[0]._cell, g._state._objects[0]._cell) >= 60);
        Assert.True(Distance(heads[0]._cell, heads[1]._cell) >= 60);
        // Each placed head brings one discovery of type 11 with tribe 4.
        Assert.Equal(2, g._state._objects.Count(o => o._type == 11 && o._tribe == 4));
        Assert.Equal(2, Recorder.Errors(g).Count);
        Assert.StartsWith("Too few cells", Recorder.Errors(g)[0]);
        Assert.Equal("Parameter 5 must be from 1 to 11.", Recorder.Errors(g)[1]);
    }

    [Fact]
    public void ObjectsGoOnlyOnFreeLandInsideTheArea()
    {
        Generator g = Recorder.Generator();
        bool[,] area = new bool[128, 128];
        // The area is cells 10 to 13 of row 20; cell 10 is then sunk to water, leaving 3 land
        // cells.
        for (int x = 10; x < 14; x++)
        {
            area[x, 20] = true;
        }
        g.Run(Command.Type.CMD_FILL, "50");
        g._state._heights[10, 20] = 0;
        // Three objects take the 3 land cells, a fourth finds none, and tribe 5 is out of range.
        g.Run(area, Command.Type.CMD_OBJECT, "3", "9", "2", "1", "1");
        g.Run(area, Command.Type.CMD_OBJECT, "1", "9", "2", "1", "1");
        g.Run(area, Command.Type.CMD_OBJECT, "1", "9", "2", "5", "0");
        Assert.Equal(new[] { 11, 12, 13 }, g._state._objects.Select(o => o._cell.X).OrderBy(x => x));
        Assert.All(g._state._objects, o => Assert.Equal(20, o._cell.Y));
        Assert.Equal(2, Recorder.Errors(g).Count);
        Assert.StartsWith("Too few cells", Recorder.Errors(g)[0]);
        Assert.Equal("Parameter 4 must be from 0 to 4.", Recorder.Errors(g)[1]);
    }

    [Fact]
    public void TreesGrowOnlyWithinTheWaterDistanceAtTheirChance()
    {
        Generator g = Recorder.Generator();
        g.Run(Command.Type.CMD_FILL, "50");
        for (int y = 0; y < 128; y++)
        {
            // Column 0 becomes water; with wrapping, columns 1 and 127 both lie beside it.
            g._state._heights[0, y] = 0;
        }
        // A chance of 0 grows no tree.
        g.Run(Command.Type.CMD_TREES, "0", "1", "1", "1", "5");
        Assert.Empty(g._state._objects);
        // Chance 100 at distance 2 fills columns 1, 2, 126 and 127: 4 columns of 128 cells.
        g.Run(Command.Type.CMD_TREES, "100", "4", "4", "4", "2");
        Assert.Equal(new[] { 1, 2, 126, 127 }, g._state._objects.Select(o => o._cell.X).Distinct().OrderBy(x => x));
        Assert.Equal(4 * 128, g._state._objects.Count);
        // Wildies at distance 3 take columns 3 and 125, one per row each: 256.
        g.Run(Command.Type.CMD_WILDIES, "100", "3");
        Assert.Equal(2 * 128, g._state._objects.Count(o => o._type == 1 && (o._cell.X == 3 || o._cell.X == 125)));
    }

    [Fact]
    public void MarkersStopAt256AndTakeOnlyUnmarkedCells()
    {
        Generator g = Recorder.Generator();
        bool[,] area = new bool[128, 128];
        area[5, 5] = area[6, 5] = true;
        // Two markers fill both area cells; the next finds no unmarked cell left.
        g.Run(area, Command.Type.CMD_MARKER, "2", "1");
        g.Run(area, Command.Type.CMD_MARKER, "1", "1");
        // 254 more bring the total to 256; one more is refused by the limit.
        g.Run(Command.Type.CMD_MARKER, "254", "0");
        g.Run(Command.Type.CMD_MARKER, "1", "0");
        Assert.Equal(256, g._state._markers.Distinct().Count());
        Assert.Equal(2, Recorder.Errors(g).Count);
        Assert.StartsWith("Too few cells", Recorder.Errors(g)[0]);
        Assert.Equal("A map holds at most 256 markers; it has 256.", Recorder.Errors(g)[1]);
    }
}
