namespace Gui
{
    partial class ScriptForm
    {
        private System.ComponentModel.IContainer components = null;

        private Gui.Controls.CommandControl commandControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.commandControl = new Gui.Controls.CommandControl();
            this.SuspendLayout();
            // 
            // commandControl
            // 
            // The panel was laid out for a font of 6 x 12 pixels, which this one measures. It is
            // set before the size, as a change of font rescales the panel.
            this.commandControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.commandControl.Location = new System.Drawing.Point(6, 6);
            this.commandControl.Name = "commandControl";
            this.commandControl.Size = new System.Drawing.Size(200, 355);
            this.commandControl.TabIndex = 0;
            // 
            // ScriptForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(212, 367);
            this.Controls.Add(this.commandControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ScriptForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            this.ResumeLayout(false);
        }
    }
}
