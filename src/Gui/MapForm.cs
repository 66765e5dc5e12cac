/*
 * Shows the generator's map and passes the user's undo, redo, removal and view choices back to it.
 * The constructor registers a GeneratorObserver built on this window with the generator owned by
 * ScriptForm.Instance, then copies in the current statistics and undo and redo availability, so a
 * window opened late starts in step with the map. The public update methods put the map, log text,
 * progress and button states into the window's controls. The click and check handlers call either
 * the generator or the preview control.
 */
using System;
using System.Windows.Forms;
using PopGen;

namespace Gui
{
    /// <summary>
    /// The map window: the preview, undo and redo, what to view and what to delete, statistics,
    /// the log and the status bar. The generator reaches it through a GeneratorObserver.
    /// </summary>
    public partial class MapForm : Form
    {
        private static MapForm _instance;

        public MapForm()
        {
            this.InitializeComponent();
            // The window reads and changes the one generator ScriptForm owns, so
            // ScriptForm.Instance must be reachable before this window is built.
            Generator generator = ScriptForm.Instance.Generator;
            // A window made after the last one was closed takes over from it.
            generator._observer = new GeneratorObserver(this);
            // The generator may already hold a map and undo history, so the label and buttons are
            // set from it now rather than at the next change.
            this.UpdateStats();
            this.SetUndoRedo(generator._undo.Count > 0, generator._redo.Count > 0);
        }

        public static MapForm Instance
        {
            get
            {
                // The stored window is handed to InstanceProvider.GetInstance and its result is
                // kept for the next call.
                MapForm._instance = InstanceProvider.GetInstance(MapForm._instance);
                return MapForm._instance;
            }
        }

        public void UpdatePreview()
        {
            this.previewControl.UpdateImage();
        }

        /// <summary>
        /// Redraws like UpdatePreview and also recounts the statistics, since they depend on
        /// objects and markers as well as heights.
        /// </summary>
        public void UpdateLayers()
        {
            this.previewControl.UpdateImage();
            this.UpdateStats();
        }

        public void UpdateStats()
        {
            Generator.State state = ScriptForm.Instance.Generator._state;
            int land = 0;
            foreach (int height in state._heights)
            {
                if (height > 0)
                {
                    land++;
                }
            }
            // Land is the share of cells above height 0, cut by integer division: 100 land cells
            // of 16384 show as 0%, and 8192 show as 50%.
            this.labelStats.Text = string.Format("Land: {0}%  Objects: {1}  Markers: {2}", land * 100 / state._heights.Length, state._objects.Count, state._markers.Count);
        }

        public void UpdateProgress(float progress)
        {
            // A progress of 0.5 gives 50, and 1 gives 100, which fills a bar with the default
            // range of 0 to 100.
            this.toolStripProgressBar.Value = (int)(progress * 100f);
            // Commands run on this thread, so the bar is painted now, not when they end.
            this.statusStrip.Update();
        }

        public void WriteLog(string log)
        {
            this.textBoxLog.AppendText(log + Environment.NewLine);
        }

        public void SetUndoRedo(bool undoable, bool redoable)
        {
            this.buttonUndo.Enabled = undoable;
            this.buttonRedo.Enabled = redoable;
        }

        public void UpdateStatus(string x, string y, string height)
        {
            this.toolStripStatusLabelX.Text = x;
            this.toolStripStatusLabelY.Text = y;
            this.toolStripStatusLabelHeight.Text = height;
        }

        /// <summary>
        /// The checked edit boxes as Generator.Remove takes them: 1 land, 2 objects, 4 markers.
        /// </summary>
        public int GetEditTypes()
        {
            // Land and Markers checked give 1 | 4 = 5; with none checked the result is 0.
            return (this.checkBoxEditLand.Checked ? 1 : 0) | (this.checkBoxEditObjects.Checked ? 2 : 0) | (this.checkBoxEditMarkers.Checked ? 4 : 0);
        }

        public void Remove(int types)
        {
            // The preview's current selection goes along; when it is null, Generator.Remove
            // reports that nothing is selected and leaves the map alone.
            ScriptForm.Instance.Generator.Remove(types, this.previewControl.GetSelection());
        }

        private void buttonUndo_Click(object sender, EventArgs e)
        {
            ScriptForm.Instance.Generator.Undo();
        }

        private void buttonRedo_Click(object sender, EventArgs e)
        {
            ScriptForm.Instance.Generator.Redo();
        }

        private void buttonResetZoom_Click(object sender, EventArgs e)
        {
            this.previewControl.ResetZoom();
        }

        /// <summary>
        /// The View boxes change only what the preview draws; the map and undo history stay as they
        /// are.
        /// </summary>
        private void checkBoxViewObjects_CheckedChanged(object sender, EventArgs e)
        {
            this.previewControl.SetObjects(this.checkBoxViewObjects.Checked);
        }

        private void checkBoxViewMarkers_CheckedChanged(object sender, EventArgs e)
        {
            this.previewControl.SetMarkers(this.checkBoxViewMarkers.Checked);
        }

        private void checkBoxViewCheckers_CheckedChanged(object sender, EventArgs e)
        {
            this.previewControl.SetCheckers(this.checkBoxViewCheckers.Checked);
        }
    }
}
