/*
 * Drives the map window's preview with raised mouse events and its context menu, and checks
 * panning, selection frames and the deletes they bound against the generator's state and the
 * statistics label. Each case starts with User.Start, so the generator and window are fresh. The
 * expected cells follow from a preview of six pixels per cell over the 128-cell map, so pixel 768
 * wraps round to cell 0.
 */
using System.Linq;
using System.Windows.Forms;
using Gui;
using Gui.Controls;
using Xunit;

public class MouseTests
{
    /// <summary>
    /// The preview's current selection as a cell mask indexed [x, y]; it is null once the selection
    /// has been cleared, as the click case below expects.
    /// </summary>
    private static bool[,] Selection
    {
        get { return MapForm.Instance.previewControl.GetSelection(); }
    }

    /// <summary>
    /// Clicks a context-menu item of the picture box by its name inside User.ErrorBox, so an error
    /// dialog is closed again; returns whether one opened.
    /// </summary>
    private static bool ClickMenu(string item)
    {
        Control box = MapForm.Instance.previewControl.Controls.Find("pictureBox", true)[0];
        return User.ErrorBox(box.ContextMenuStrip.Items[item].PerformClick);
    }

    [Fact]
    public void MiddleDragPansRoundTheEdgeAndTheStatusShowsTheCell()
    {
        MapForm map = User.Start();
        User.Run("Fill", "0");
        User.State._heights[0, 0] = 700;
        map.UpdatePreview();
        // Panning left by 10 pixels puts cell 0 at pixel 768 - 10 = 758, so the raised cell shows
        // there while the wrapped-in water shows at pixel 0.
        User.Drag(MouseButtons.Middle, 100, 100, 90, 100);
        Assert.False(User.IsWater(User.Pixel(758, 0)));
        Assert.True(User.IsWater(User.Pixel(0, 0)));

        // Pixel 760 falls in the cell drawn from 758, so the status bar reports cell (0, 0) and
        // the height set above.
        User.Mouse("MouseMove", MouseButtons.None, 760, 5);
        ToolStripItemCollection status = User.Find<StatusStrip>(map, "statusStrip").Items;
        Assert.Equal(new[] { "X: 0", "Y: 0", "Height: 700" }, status.Cast<ToolStripItem>().Take(3).Select(i => i.Text));
    }

    [Fact]
    public void LeftDragSelectsAndTheFrameMovesResizesAndTurns()
    {
        PreviewControl preview = User.Start().previewControl;
        // Pixels 60 to 120 by 60 to 96 cover cells 10 to 19 by 10 to 15: 10 by 6 gives 60 cells.
        User.Drag(MouseButtons.Left, 60, 60, 120, 96);
        Assert.Equal(PreviewControl.SelectionState.Idle, preview._selState);
        Assert.Equal(60, User.Count(Selection));
        Assert.True(Selection[10, 10] && Selection[19, 15] && !Selection[20, 15]);

        // Dragging from inside the frame by 6 pixels moves it one cell right and one down.
        User.Drag(MouseButtons.Left, 90, 78, 96, 84);
        Assert.True(Selection[11, 11] && Selection[20, 16] && !Selection[10, 11]);

        // The right anchor widens the frame on both sides, around its centre.
        User.Drag(MouseButtons.Left, 126, 84, 132, 84);
        // The frame now spans cells 10 to 21 by 11 to 16: 12 by 6 gives 72.
        Assert.Equal(72, User.Count(Selection));
        Assert.True(Selection[10, 11] && Selection[21, 11]);

        // The arrow, 25 pixels above the top edge, turns the frame a quarter.
        User.Drag(MouseButtons.Left, 96, 41, 139, 84);
        // The frame spans pixels 60 to 132 by 66 to 102, centred at (96, 84); the arrow dragged
        // straight right of the centre reads as 90 degrees, and the 12 by 6 frame stands as 6 by
        // 12 over cells 13 to 18 by 8 to 19.
        Assert.Equal(90f, preview._selAngle, 1);
        Assert.Equal(72, User.Count(Selection));
        Assert.True(Selection[13, 8] && Selection[18, 19] && !Selection[10, 11]);
    }

    [Fact]
    public void AClickSelectsOneFixedCellAndTheNextClearsIt()
    {
        PreviewControl preview = User.Start().previewControl;
        // Pixel (13, 7) divided by 6 is cell (2, 1); a click without movement leaves a Fixed
        // one-cell selection.
        User.Mouse("MouseDown", MouseButtons.Left, 13, 7);
        User.Mouse("MouseUp", MouseButtons.Left, 13, 7);
        Assert.Equal(PreviewControl.SelectionState.Fixed, preview._selState);
        Assert.Equal(1, User.Count(Selection));
        Assert.True(Selection[2, 1]);
        // A second click elsewhere clears the fixed cell.
        User.Mouse("MouseDown", MouseButtons.Left, 300, 300);
        User.Mouse("MouseUp", MouseButtons.Left, 300, 300);
        Assert.Null(Selection);
    }

    [Fact]
    public void ASelectionAcrossTheEdgeTakesCellsOnBothSides()
    {
        User.Start();
        // A 300-pixel pan puts cell 0 at pixel 300, so pixels 270 to 330 take cells 123 to 127 and
        // 0 to 4, over rows 0 and 1: 20 cells.
        User.Drag(MouseButtons.Middle, 100, 100, 400, 100);
        User.Drag(MouseButtons.Left, 270, 0, 330, 12);
        Assert.Equal(20, User.Count(Selection));
        Assert.True(Selection[123, 0] && Selection[127, 1] && Selection[0, 0] && Selection[4, 1]);
    }

    [Fact]
    public void DeleteLandSinksOnlyTheCellsInsideATurnedFrame()
    {
        User.Start();
        User.Run("Fill", "200");
        // Cells 50 to 69 by 50 to 59; the frame's centre is pixel (360, 330) and its top edge is
        // at 300, so the arrow sits at y 275.
        User.Drag(MouseButtons.Left, 300, 300, 420, 360);
        // Moving the arrow to (415, 275) gives a vector of (55, -55) from the centre, which reads
        // as 45 degrees.
        User.Drag(MouseButtons.Left, 360, 275, 415, 275);
        Assert.Equal(45f, MapForm.Instance.previewControl._selAngle, 1);
        bool[,] selected = Selection;
        // A corner of the frame before it turned is out; a cell past its old bottom edge is in.
        Assert.False(selected[50, 59]);
        Assert.True(selected[66, 61]);
        ClickMenu("deleteLandToolStripMenuItem");
        // Every selected cell is sunk to 0 and every other keeps the filled 200.
        for (int x = 0; x < 128; x++)
        {
            for (int y = 0; y < 128; y++)
            {
                Assert.Equal(selected[x, y] ? 0 : 200, User.State._heights[x, y]);
            }
        }
    }

    [Fact]
    public void DeleteFollowsTheEditBoxesAndUndoRestores()
    {
        MapForm map = User.Start();
        User.Run("Fill", "200");
        User.Run("Object", "300", "1", "1", "0", "0");
        User.Run("Marker", "200", "0");
        // Pixels 0 to 384 across select cells 0 to 63 in x over all rows, the left half of the
        // map.
        User.Drag(MouseButtons.Left, 0, 0, 384, 768);
        // With land editing off, the delete removes objects and markers in the frame but leaves
        // the heights.
        User.Find<CheckBox>(map, "checkBoxEditLand").Checked = false;
        ClickMenu("deleteToolStripMenuItem");
        Assert.All(User.State._objects, o => Assert.True(o._cell.X >= 64));
        Assert.All(User.State._markers, m => Assert.True(m.X >= 64));
        Assert.All(User.State._heights.Cast<int>(), h => Assert.Equal(200, h));
        // Undo brings back all 300 objects and 200 markers.
        User.Find<Button>(map, "buttonUndo").PerformClick();
        Assert.Equal(300, User.Stat("Objects"));
        Assert.Equal(200, User.Stat("Markers"));
    }

    [Fact]
    public void DeleteWithNothingSelectedIsAnError()
    {
        User.Start();
        User.Run("Fill", "200");
        // Nothing is selected, so the delete opens an error box, and the undo list still holds a
        // single entry.
        Assert.True(ClickMenu("deleteObjectsToolStripMenuItem"));
        Assert.Single(ScriptForm.Instance.Generator._undo);
    }

    [Fact]
    public void ObjectWithAreaOneStaysInsideTheFrame()
    {
        User.Start();
        User.Run("Fill", "200");
        // Cells 20 to 29 by 20 to 24, 50 cells, as many as the objects asked for; the last Object
        // value of 1 keeps them inside the frame.
        User.Drag(MouseButtons.Left, 120, 120, 180, 150);
        User.Run("Object", "50", "1", "1", "0", "1");
        Assert.All(User.State._objects, o => Assert.True(Selection[o._cell.X, o._cell.Y]));
        Assert.Equal(50, User.State._objects.Count);
    }
}
