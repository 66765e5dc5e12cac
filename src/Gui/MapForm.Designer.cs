namespace Gui
{
    partial class MapForm
    {
        private System.ComponentModel.IContainer components = null;

        public Gui.Controls.PreviewControl previewControl;
        private System.Windows.Forms.Button buttonUndo;
        private System.Windows.Forms.Button buttonRedo;
        private System.Windows.Forms.Button buttonResetZoom;
        private System.Windows.Forms.GroupBox groupBoxView;
        private System.Windows.Forms.CheckBox checkBoxViewObjects;
        private System.Windows.Forms.CheckBox checkBoxViewMarkers;
        private System.Windows.Forms.CheckBox checkBoxViewCheckers;
        private System.Windows.Forms.GroupBox groupBoxEdit;
        private System.Windows.Forms.CheckBox checkBoxEditLand;
        private System.Windows.Forms.CheckBox checkBoxEditObjects;
        private System.Windows.Forms.CheckBox checkBoxEditMarkers;
        private System.Windows.Forms.Label labelStats;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelX;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelY;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelHeight;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;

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
            this.previewControl = new Gui.Controls.PreviewControl();
            this.buttonUndo = new System.Windows.Forms.Button();
            this.buttonRedo = new System.Windows.Forms.Button();
            this.buttonResetZoom = new System.Windows.Forms.Button();
            this.groupBoxView = new System.Windows.Forms.GroupBox();
            this.checkBoxViewObjects = new System.Windows.Forms.CheckBox();
            this.checkBoxViewMarkers = new System.Windows.Forms.CheckBox();
            this.checkBoxViewCheckers = new System.Windows.Forms.CheckBox();
            this.groupBoxEdit = new System.Windows.Forms.GroupBox();
            this.checkBoxEditLand = new System.Windows.Forms.CheckBox();
            this.checkBoxEditObjects = new System.Windows.Forms.CheckBox();
            this.checkBoxEditMarkers = new System.Windows.Forms.CheckBox();
            this.labelStats = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelX = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelY = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelHeight = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.groupBoxView.SuspendLayout();
            this.groupBoxEdit.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewControl
            // 
            // Laid out for a font of 6 x 12 pixels, which this one measures; any other font
            // would rescale the 768 pixel picture. Set before the size, which a new font rescales.
            this.previewControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.previewControl.Location = new System.Drawing.Point(0, 0);
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(785, 785);
            this.previewControl.TabIndex = 0;
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(791, 6);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(100, 23);
            this.buttonUndo.TabIndex = 1;
            this.buttonUndo.Text = "Undo";
            this.buttonUndo.UseVisualStyleBackColor = true;
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // buttonRedo
            // 
            this.buttonRedo.Location = new System.Drawing.Point(897, 6);
            this.buttonRedo.Name = "buttonRedo";
            this.buttonRedo.Size = new System.Drawing.Size(100, 23);
            this.buttonRedo.TabIndex = 2;
            this.buttonRedo.Text = "Redo";
            this.buttonRedo.UseVisualStyleBackColor = true;
            this.buttonRedo.Click += new System.EventHandler(this.buttonRedo_Click);
            // 
            // buttonResetZoom
            // 
            this.buttonResetZoom.Location = new System.Drawing.Point(791, 35);
            this.buttonResetZoom.Name = "buttonResetZoom";
            this.buttonResetZoom.Size = new System.Drawing.Size(206, 23);
            this.buttonResetZoom.TabIndex = 3;
            this.buttonResetZoom.Text = "Reset Zoom";
            this.buttonResetZoom.UseVisualStyleBackColor = true;
            this.buttonResetZoom.Click += new System.EventHandler(this.buttonResetZoom_Click);
            // 
            // groupBoxView
            // 
            this.groupBoxView.Controls.Add(this.checkBoxViewObjects);
            this.groupBoxView.Controls.Add(this.checkBoxViewMarkers);
            this.groupBoxView.Controls.Add(this.checkBoxViewCheckers);
            this.groupBoxView.Location = new System.Drawing.Point(791, 64);
            this.groupBoxView.Name = "groupBoxView";
            this.groupBoxView.Size = new System.Drawing.Size(206, 90);
            this.groupBoxView.TabIndex = 4;
            this.groupBoxView.TabStop = false;
            this.groupBoxView.Text = "View";
            // 
            // checkBoxViewObjects
            // 
            this.checkBoxViewObjects.Checked = true;
            this.checkBoxViewObjects.Location = new System.Drawing.Point(8, 18);
            this.checkBoxViewObjects.Name = "checkBoxViewObjects";
            this.checkBoxViewObjects.Size = new System.Drawing.Size(190, 20);
            this.checkBoxViewObjects.TabIndex = 0;
            this.checkBoxViewObjects.Text = "Objects";
            this.checkBoxViewObjects.CheckedChanged += new System.EventHandler(this.checkBoxViewObjects_CheckedChanged);
            // 
            // checkBoxViewMarkers
            // 
            this.checkBoxViewMarkers.Location = new System.Drawing.Point(8, 40);
            this.checkBoxViewMarkers.Name = "checkBoxViewMarkers";
            this.checkBoxViewMarkers.Size = new System.Drawing.Size(190, 20);
            this.checkBoxViewMarkers.TabIndex = 1;
            this.checkBoxViewMarkers.Text = "Markers";
            this.checkBoxViewMarkers.CheckedChanged += new System.EventHandler(this.checkBoxViewMarkers_CheckedChanged);
            // 
            // checkBoxViewCheckers
            // 
            this.checkBoxViewCheckers.Location = new System.Drawing.Point(8, 62);
            this.checkBoxViewCheckers.Name = "checkBoxViewCheckers";
            this.checkBoxViewCheckers.Size = new System.Drawing.Size(190, 20);
            this.checkBoxViewCheckers.TabIndex = 2;
            this.checkBoxViewCheckers.Text = "Checkers";
            this.checkBoxViewCheckers.CheckedChanged += new System.EventHandler(this.checkBoxViewCheckers_CheckedChanged);
            // 
            // groupBoxEdit
            // 
            this.groupBoxEdit.Controls.Add(this.checkBoxEditLand);
            this.groupBoxEdit.Controls.Add(this.checkBoxEditObjects);
            this.groupBoxEdit.Controls.Add(this.checkBoxEditMarkers);
            this.groupBoxEdit.Location = new System.Drawing.Point(791, 160);
            this.groupBoxEdit.Name = "groupBoxEdit";
            this.groupBoxEdit.Size = new System.Drawing.Size(206, 90);
            this.groupBoxEdit.TabIndex = 5;
            this.groupBoxEdit.TabStop = false;
            this.groupBoxEdit.Text = "Edit";
            // 
            // checkBoxEditLand
            // 
            this.checkBoxEditLand.Checked = true;
            this.checkBoxEditLand.Location = new System.Drawing.Point(8, 18);
            this.checkBoxEditLand.Name = "checkBoxEditLand";
            this.checkBoxEditLand.Size = new System.Drawing.Size(190, 20);
            this.checkBoxEditLand.TabIndex = 0;
            this.checkBoxEditLand.Text = "Land";
            // 
            // checkBoxEditObjects
            // 
            this.checkBoxEditObjects.Checked = true;
            this.checkBoxEditObjects.Location = new System.Drawing.Point(8, 40);
            this.checkBoxEditObjects.Name = "checkBoxEditObjects";
            this.checkBoxEditObjects.Size = new System.Drawing.Size(190, 20);
            this.checkBoxEditObjects.TabIndex = 1;
            this.checkBoxEditObjects.Text = "Objects";
            // 
            // checkBoxEditMarkers
            // 
            this.checkBoxEditMarkers.Checked = true;
            this.checkBoxEditMarkers.Location = new System.Drawing.Point(8, 62);
            this.checkBoxEditMarkers.Name = "checkBoxEditMarkers";
            this.checkBoxEditMarkers.Size = new System.Drawing.Size(190, 20);
            this.checkBoxEditMarkers.TabIndex = 2;
            this.checkBoxEditMarkers.Text = "Markers";
            // 
            // labelStats
            // 
            this.labelStats.Location = new System.Drawing.Point(791, 256);
            this.labelStats.Name = "labelStats";
            this.labelStats.Size = new System.Drawing.Size(206, 36);
            this.labelStats.TabIndex = 6;
            // 
            // textBoxLog
            // 
            this.textBoxLog.Location = new System.Drawing.Point(791, 298);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(206, 481);
            this.textBoxLog.TabIndex = 7;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelX,
            this.toolStripStatusLabelY,
            this.toolStripStatusLabelHeight,
            this.toolStripProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 785);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1003, 22);
            this.statusStrip.TabIndex = 8;
            // 
            // toolStripStatusLabelX
            // 
            this.toolStripStatusLabelX.AutoSize = false;
            this.toolStripStatusLabelX.Name = "toolStripStatusLabelX";
            this.toolStripStatusLabelX.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabelX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelY
            // 
            this.toolStripStatusLabelY.AutoSize = false;
            this.toolStripStatusLabelY.Name = "toolStripStatusLabelY";
            this.toolStripStatusLabelY.Size = new System.Drawing.Size(80, 17);
            this.toolStripStatusLabelY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelHeight
            // 
            this.toolStripStatusLabelHeight.AutoSize = false;
            this.toolStripStatusLabelHeight.Name = "toolStripStatusLabelHeight";
            this.toolStripStatusLabelHeight.Size = new System.Drawing.Size(120, 17);
            this.toolStripStatusLabelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 16);
            // 
            // MapForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1003, 807);
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.buttonUndo);
            this.Controls.Add(this.buttonRedo);
            this.Controls.Add(this.buttonResetZoom);
            this.Controls.Add(this.groupBoxView);
            this.Controls.Add(this.groupBoxEdit);
            this.Controls.Add(this.labelStats);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MapForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Map";
            this.groupBoxView.ResumeLayout(false);
            this.groupBoxEdit.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
