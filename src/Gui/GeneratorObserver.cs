/*
 * Adapts generator notifications to a MapForm: each callback forwards to the matching form method,
 * except errors, which open a modal message box titled with the application name.
 */
using System.Windows.Forms;
using PopGen;


namespace Gui
{
    public class GeneratorObserver : Generator.Observer
    {
        /// <summary>
        /// Form that receives every forwarded notification; it is set once by the constructor.
        /// </summary>
        MapForm Form;

        public GeneratorObserver(MapForm form)
        {
            this.Form = form;
        }

        /// <summary>
        /// A preview update also refreshes the form's statistics, after the preview itself.
        /// </summary>
        public override void UpdatePreview()
        {
            this.Form.UpdatePreview();
            this.Form.UpdateStats();
        }

        public override void UpdateLayers()
        {
            this.Form.UpdateLayers();
        }

        public override void UpdateProgress(float progress)
        {
            this.Form.UpdateProgress(progress);
        }

        public override void WriteLog(string log)
        {
            this.Form.WriteLog(log);
        }

        public override void Error(string message)
        {
            MessageBox.Show(message, App.name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public override void SetUndoRedo(bool undoable, bool redoable)
        {
            this.Form.SetUndoRedo(undoable, redoable);
        }
    }
}
