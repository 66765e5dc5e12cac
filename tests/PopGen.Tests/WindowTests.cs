/*
 * Drives the program through its two windows, ScriptForm with its CommandControl panel and MapForm
 * with its preview, log, undo and redo buttons and view check boxes. The User helper starts both
 * windows, runs commands by name, reads preview pixels and the stats line, and sends mouse events.
 * The tests cover window title and placement, undo and redo, an empty parameter, view toggles,
 * wheel zoom, and reopening a closed map window. Each cell is drawn as a 6 by 6 pixel square at
 * zoom 1, so cell (x, y) starts at pixel (x*6, y*6).
 */
using System.Windows.Forms;
using Gui;
using Gui.Controls;
using PopGen;
using Xunit;

public class WindowTests
{
    [Fact]
    public void StartShowsTheMainWindowAndTheMapBesideIt()
    {
        User.Start();
        ScriptForm main = ScriptForm.Instance;
        // Showing the form and processing pending messages gives it a real title and position
        // before they are read.
        main.Show();
        Application.DoEvents();
        Assert.Equal(App.name + " " + App.version, main.Text);
        Assert.True(MapForm.Instance.Visible);
        // The map window sits with its left edge on the main window's right edge.
        Assert.Equal(main.Right, MapForm.Instance.Left);
        main.Hide();
    }

    [Fact]
    public void FillTurnsTheSeaToLandAndUndoBringsItBack()
    {
        MapForm map = User.Start();
        CommandControl panel = User.Find<CommandControl>(ScriptForm.Instance, "commandControl");
        User.Find<ComboBox>(panel, "comboBoxCommand").SelectedItem = "Fill";
        // Choosing Fill relabels the first parameter box as Height.
        Assert.Equal("Height:", User.Find<Label>(panel._params, "labelParam1").Text);

        User.Run("Fill", "0");
        // Pixel (100,100) lies in cell (16,16); height 0 is drawn as water and 200 as land.
        Assert.True(User.IsWater(User.Pixel(100, 100)));
        User.Run("Fill", "200");
        Assert.False(User.IsWater(User.Pixel(100, 100)));
        Assert.Equal("Land: 100%  Objects: 0  Markers: 0", User.Stats);
        Assert.EndsWith("Fill: every cell set to height 200." + System.Environment.NewLine, User.Find<TextBox>(map, "textBoxLog").Text);
        Button undo = User.Find<Button>(map, "buttonUndo");
        Button redo = User.Find<Button>(map, "buttonRedo");
        Assert.True(undo.Enabled);
        // Redo stays disabled until something has been undone.
        Assert.False(redo.Enabled);

        undo.PerformClick();
        Assert.True(User.IsWater(User.Pixel(100, 100)));
        Assert.Equal("Land: 0%  Objects: 0  Markers: 0", User.Stats);
        Assert.True(redo.Enabled);
        redo.PerformClick();
        Assert.Equal(200, User.State._heights[5, 5]);

        // A new change after an undo leaves nothing to redo.
        undo.PerformClick();
        User.Run("Fill", "300");
        Assert.False(redo.Enabled);
        // The generator's redo list is cleared as well, not just the button.
        Assert.Empty(ScriptForm.Instance.Generator._redo);
    }

    [Fact]
    public void FillWithAnEmptyHeightShowsAnErrorAndChangesNothing()
    {
        User.Start();
        User.Run("Fill", "200");
        // The empty height makes Run return true, while the map keeps the 200 from the first fill
        // and the undo stack holds one entry.
        Assert.True(User.Run("Fill", ""));
        Assert.Equal(200, User.State._heights[64, 64]);
        Assert.Single(ScriptForm.Instance.Generator._undo);
    }

    [Fact]
    public void ViewBoxesRedrawThePreview()
    {
        MapForm map = User.Start();
        User.Run("Fill", "200");
        User.Run("Object", "1", "0", "2", "0", "0");
        User.Run("Marker", "1", "0");
        Generator.MapObject thing = User.State._objects[0];
        System.Drawing.Point marker = User.State._markers[0];
        // Offset +2 picks a pixel inside the cell, away from its top-left corner.
        System.Drawing.Color land = User.Pixel(marker.X * 6 + 2, marker.Y * 6 + 2);
        System.Drawing.Color icon = User.Pixel(thing._cell.X * 6 + 2, thing._cell.Y * 6 + 2);
        Assert.NotEqual(land, icon);

        User.Find<CheckBox>(map, "checkBoxViewObjects").Checked = false;
        Assert.Equal(land, User.Pixel(thing._cell.X * 6 + 2, thing._cell.Y * 6 + 2));

        // With markers hidden, the corner pixel of the marker cell still shows land.
        Assert.Equal(land, User.Pixel(marker.X * 6, marker.Y * 6));
        User.Find<CheckBox>(map, "checkBoxViewMarkers").Checked = true;
        // Checking the box draws the marker in white at the cell's top-left pixel.
        Assert.Equal(System.Drawing.Color.White.ToArgb(), User.Pixel(marker.X * 6, marker.Y * 6).ToArgb());

        // Checkers darken every other cell.
        Assert.Equal(User.Pixel(0, 0), User.Pixel(6, 0));
        User.Find<CheckBox>(map, "checkBoxViewCheckers").Checked = true;
        // Cell (1,0) comes out darker, yet (1,1) matches (0,0), so the shading follows the parity
        // of x + y.
        Assert.True(User.Pixel(6, 0).G < User.Pixel(0, 0).G);
        Assert.Equal(User.Pixel(0, 0), User.Pixel(6, 6));
    }

    [Fact]
    public void MouseWheelZoomsThePreviewAndResetZoomUndoesIt()
    {
        MapForm map = User.Start();
        User.Run("Fill", "0");
        // Setting a height directly skips the command path, so the preview has to be redrawn by
        // hand.
        ScriptForm.Instance.Generator._state._heights[1, 0] = 500;
        map.UpdatePreview();
        // Pixel 7 falls in cell 1 at 6 pixels per cell.
        Assert.False(User.IsWater(User.Pixel(7, 0)));

        // Two half notches make one step: zoom 2 around the top left corner.
        User.Mouse("MouseWheel", MouseButtons.None, 0, 0, 60);
        Assert.False(User.IsWater(User.Pixel(7, 0)));
        User.Mouse("MouseWheel", MouseButtons.None, 0, 0, 60);
        // At zoom 2 a cell spans 12 pixels, so pixel 7 is back in cell 0 and pixel 13 is in cell
        // 1.
        Assert.True(User.IsWater(User.Pixel(7, 0)));
        Assert.False(User.IsWater(User.Pixel(13, 0)));

        User.Find<Button>(map, "buttonResetZoom").PerformClick();
        Assert.False(User.IsWater(User.Pixel(7, 0)));
    }

    [Fact]
    public void ExecuteBringsBackAClosedMapWindow()
    {
        MapForm first = User.Start();
        User.Run("Fill", "0");
        first.Close();
        // The closed window's preview gave back its bitmaps.
        Assert.Throws<System.ArgumentException>(() => first.previewControl._imgBmp.Width);
        // Running a command creates and shows a new map window. Undo is enabled there because the
        // generator still holds the earlier Fill.
        User.Run("Fill", "100");
        Assert.NotSame(first, MapForm.Instance);
        Assert.True(MapForm.Instance.Visible);
        Assert.Equal("Land: 100%  Objects: 0  Markers: 0", User.Stats);
        Assert.True(User.Find<Button>(MapForm.Instance, "buttonUndo").Enabled);
    }
}
