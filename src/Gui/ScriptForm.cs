using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gui
{
    /// <summary>
    /// The main window: the command panel, and the owner of the program's one generator.
    /// </summary>
    public partial class ScriptForm : Form
    {
        private static ScriptForm _instance;

        public PopGen.Generator Generator;

        public ScriptForm()
        {
            this.Generator = new PopGen.Generator();
            this.InitializeComponent();
            this.Text = App.name + " " + App.version;
        }

        public static ScriptForm Instance
        {
            get
            {
                ScriptForm._instance = InstanceProvider.GetInstance(ScriptForm._instance);
                return ScriptForm._instance;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The map window opens beside this one; as an owned window it stays above it.
            MapForm map = MapForm.Instance;
            map.Location = new Point(this.Right, this.Top);
            map.Show(this);
        }
    }
}
