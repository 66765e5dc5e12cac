/*
 * Lets the user pick one of eleven map commands and run it. The constructor stacks one hidden
 * parameter panel per command in panelParams, and the selection handler hides the current panel
 * and shows the chosen one, tracked in _params. Execute gets the command from that panel and hands
 * it, with the map preview's selection, to the script window's generator.
 */
using System;
using System.Windows.Forms;

namespace Gui.Controls
{
    public partial class CommandControl : UserControl
    {
        public ParamsControl[] _paramsControls;
        public ParamsControl _params;

        public CommandControl()
        {
            InitializeComponent();

            this._paramsControls = new ParamsControl[11];

            for (int i = 0; i < this._paramsControls.Length; i++)
            {
                // Panel i gets type value i + 5, so item 0 gets 5.
                ParamsControl paramsControl = new ParamsControl((PopGen.Command.Type)(i + 5));

                this._paramsControls[i] = paramsControl;
                this._paramsControls[i].Visible = false;
            }

            this.panelParams.Controls.AddRange(this._paramsControls);

            // This is set before SelectedIndex below fires the change handler, which hides _params
            // first and so needs it non-null.
            this._params = this._paramsControls[0];

            this.comboBoxCommand.Items.AddRange(new object[] { "Fill", "Island", "Smooth", "Bump", "RSGen", "Build", "Head", "Object", "Trees", "Wildies", "Marker" });
            this.comboBoxCommand.SelectedIndex = 0;
        }

        private void comboBoxCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._params.Visible = false;

            ParamsControl paramsControl = this._paramsControls[this.comboBoxCommand.SelectedIndex];
            this._params = paramsControl;

            paramsControl.Visible = true;
        }

        public void Execute()
        {
            // Show comes first: a closed map window is made anew here and registers itself as the
            // generator's observer before the command runs.
            MapForm.Instance.Show();
            ScriptForm.Instance.Generator.Execute(this._params.GetCommand(), MapForm.Instance.previewControl.GetSelection());
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            Execute();
        }
    }
}
