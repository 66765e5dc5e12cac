namespace Gui.Controls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using PopGen;

	partial class ParamsControl {
		public PopGen.Command.Type _cmdType;
		private TableLayoutPanel tableLayoutPanel;
		private Label labelParam1;
		private TextBox textBoxParam1;
		private Label labelParam2;
		private TextBox textBoxParam2;
		private Label labelParam3;
		private TextBox textBoxParam3;
		private Label labelParam4;
		private TextBox textBoxParam4;
		private Label labelParam5;
		private TextBox textBoxParam5;
		private Label labelParam6;
		private TextBox textBoxParam6;
		private Label labelParam7;
		private TextBox textBoxParam7;
		private Label labelParam8;
		private TextBox textBoxParam8;
		private Label labelParam9;
		private TextBox textBoxParam9;
		private Label labelParam10;
		private TextBox textBoxParam10;
		private Label labelParam11;
		private TextBox textBoxParam11;
		private Label labelParam12;
		private TextBox textBoxParam12;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cmdType"></param>
		public ParamsControl(Command.Type cmdType) {
			this._cmdType = cmdType;
			try {
				InitializeComponent();
				UpdateLabels();
			}
			catch {
				base.Dispose(true);
				throw;
			}
		}

		public void UpdateLabels() {
			switch(this._cmdType)
			{
				case Command.Type.CMD_FILL:
					labelParam1.Text = "Height:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;
					break;
				case Command.Type.CMD_ISLAND:
					labelParam1.Text = "Number:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Type:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Size:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;

					labelParam4.Text = "Height:";
					labelParam4.Visible = true;
					textBoxParam4.Visible = true;

					labelParam5.Text = "Area:";
					labelParam5.Visible = true;
					textBoxParam5.Visible = true;
					break;
				case Command.Type.CMD_SMOOTH:
					labelParam1.Text = "Repeat:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Mode:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;
					break;
				case Command.Type.CMD_BUMP:
					labelParam1.Text = "Size:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Min Delta:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Max Delta:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;
					break;
				case Command.Type.CMD_RSGEN:
					labelParam1.Text = "Tribe:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Followers:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Follower Model:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;

					labelParam4.Text = "Min RS Dist:";
					labelParam4.Visible = true;
					textBoxParam4.Visible = true;
					break;
				case Command.Type.CMD_BUILD:
					labelParam1.Text = "Tribe:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;
					labelParam2.Text = "Small:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Medium:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;

					labelParam4.Text = "Large:";
					labelParam4.Visible = true;
					textBoxParam4.Visible = true;

					labelParam5.Text = "Towers:";
					labelParam5.Visible = true;
					textBoxParam5.Visible = true;

					labelParam6.Text = "Warrior:";
					labelParam6.Visible = true;
					textBoxParam6.Visible = true;

					labelParam7.Text = "Temples:";
					labelParam7.Visible = true;
					textBoxParam7.Visible = true;

					labelParam8.Text = "Firewarrior:";
					labelParam8.Visible = true;
					textBoxParam8.Visible = true;

					labelParam9.Text = "Spy:";
					labelParam9.Visible = true;
					textBoxParam9.Visible = true;

					labelParam10.Text = "Boat:";
					labelParam10.Visible = true;
					textBoxParam10.Visible = true;

					labelParam11.Text = "Balloon:";
					labelParam11.Visible = true;
					textBoxParam11.Visible = true;

					labelParam12.Text = "Max RS Dist:";
					labelParam12.Visible = true;
					textBoxParam12.Visible = true;
					break;
				case Command.Type.CMD_HEAD:
					labelParam1.Text = "Trigger:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Occurrences:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Followers:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;

					labelParam4.Text = "Seconds:";
					labelParam4.Visible = true;
					textBoxParam4.Visible = true;

					labelParam5.Text = "Discovery Type:";
					labelParam5.Visible = true;
					textBoxParam5.Visible = true;

					labelParam6.Text = "Discovery Model:";
					labelParam6.Visible = true;
					textBoxParam6.Visible = true;

					labelParam7.Text = "Min Head Dist:";
					labelParam7.Visible = true;
					textBoxParam7.Visible = true;

					labelParam8.Text = "Min RS Dist:";
					labelParam8.Visible = true;
					textBoxParam8.Visible = true;
					break;
				case Command.Type.CMD_OBJECT:
					labelParam1.Text = "Number:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Model:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Type:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;

					labelParam4.Text = "Tribe:";
					labelParam4.Visible = true;
					textBoxParam4.Visible = true;

					labelParam5.Text = "Area:";
					labelParam5.Visible = true;
					textBoxParam5.Visible = true;
					break;
				case Command.Type.CMD_TREES:
						labelParam1.Text = "Percentage:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Tree 1:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;

					labelParam3.Text = "Tree 2:";
					labelParam3.Visible = true;
					textBoxParam3.Visible = true;

					labelParam4.Text = "Tree 3:";
					labelParam4.Visible = true;
					textBoxParam4.Visible = true;

					labelParam5.Text = "Max Water Dist:";
					labelParam5.Visible = true;
					textBoxParam5.Visible = true;
					break;
				case Command.Type.CMD_WILDIES:
						labelParam1.Text = "Percentage:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Max Water Dist:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;
					break;
				case Command.Type.CMD_MARKER:
						labelParam1.Text = "Number:";
					labelParam1.Visible = true;
					textBoxParam1.Visible = true;

					labelParam2.Text = "Area:";
					labelParam2.Visible = true;
					textBoxParam2.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.labelParam1 = new System.Windows.Forms.Label();
			this.textBoxParam1 = new System.Windows.Forms.TextBox();
			this.labelParam2 = new System.Windows.Forms.Label();
			this.textBoxParam2 = new System.Windows.Forms.TextBox();
			this.labelParam3 = new System.Windows.Forms.Label();
			this.textBoxParam3 = new System.Windows.Forms.TextBox();
			this.labelParam4 = new System.Windows.Forms.Label();
			this.textBoxParam4 = new System.Windows.Forms.TextBox();
			this.labelParam5 = new System.Windows.Forms.Label();
			this.textBoxParam5 = new System.Windows.Forms.TextBox();
			this.labelParam6 = new System.Windows.Forms.Label();
			this.textBoxParam6 = new System.Windows.Forms.TextBox();
			this.labelParam7 = new System.Windows.Forms.Label();
			this.textBoxParam7 = new System.Windows.Forms.TextBox();
			this.labelParam8 = new System.Windows.Forms.Label();
			this.textBoxParam8 = new System.Windows.Forms.TextBox();
			this.labelParam9 = new System.Windows.Forms.Label();
			this.textBoxParam9 = new System.Windows.Forms.TextBox();
			this.labelParam10 = new System.Windows.Forms.Label();
			this.textBoxParam10 = new System.Windows.Forms.TextBox();
			this.labelParam11 = new System.Windows.Forms.Label();
			this.textBoxParam11 = new System.Windows.Forms.TextBox();
			this.labelParam12 = new System.Windows.Forms.Label();
			this.textBoxParam12 = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.Controls.Add(this.labelParam1, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam1, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.labelParam2, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam2, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.labelParam3, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam3, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.labelParam4, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam4, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.labelParam5, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam5, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.labelParam6, 0, 5);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam6, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.labelParam7, 0, 6);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam7, 1, 6);
			this.tableLayoutPanel.Controls.Add(this.labelParam8, 0, 7);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam8, 1, 7);
			this.tableLayoutPanel.Controls.Add(this.labelParam9, 0, 8);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam9, 1, 8);
			this.tableLayoutPanel.Controls.Add(this.labelParam10, 0, 9);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam10, 1, 9);
			this.tableLayoutPanel.Controls.Add(this.labelParam11, 0, 10);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam11, 1, 10);
			this.tableLayoutPanel.Controls.Add(this.labelParam12, 0, 11);
			this.tableLayoutPanel.Controls.Add(this.textBoxParam12, 1, 11);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 12;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.Size = new System.Drawing.Size(200, 300);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// labelParam1
			// 
			this.labelParam1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam1.AutoSize = true;
			this.labelParam1.Location = new System.Drawing.Point(3, 6);
			this.labelParam1.Name = "labelParam1";
			this.labelParam1.Size = new System.Drawing.Size(45, 12);
			this.labelParam1.TabIndex = 0;
			this.labelParam1.Text = "Param1:";
			this.labelParam1.Visible = false;
			// 
			// textBoxParam1
			// 
			this.textBoxParam1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam1.Location = new System.Drawing.Point(103, 3);
			this.textBoxParam1.Name = "textBoxParam1";
			this.textBoxParam1.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam1.TabIndex = 1;
			this.textBoxParam1.Visible = false;
			// 
			// labelParam2
			// 
			this.labelParam2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam2.AutoSize = true;
			this.labelParam2.Location = new System.Drawing.Point(3, 31);
			this.labelParam2.Name = "labelParam2";
			this.labelParam2.Size = new System.Drawing.Size(45, 12);
			this.labelParam2.TabIndex = 2;
			this.labelParam2.Text = "Param2:";
			this.labelParam2.Visible = false;
			// 
			// textBoxParam2
			// 
			this.textBoxParam2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam2.Location = new System.Drawing.Point(103, 28);
			this.textBoxParam2.Name = "textBoxParam2";
			this.textBoxParam2.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam2.TabIndex = 3;
			this.textBoxParam2.Visible = false;
			// 
			// labelParam3
			// 
			this.labelParam3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam3.AutoSize = true;
			this.labelParam3.Location = new System.Drawing.Point(3, 56);
			this.labelParam3.Name = "labelParam3";
			this.labelParam3.Size = new System.Drawing.Size(45, 12);
			this.labelParam3.TabIndex = 4;
			this.labelParam3.Text = "Param3:";
			this.labelParam3.Visible = false;
			// 
			// textBoxParam3
			// 
			this.textBoxParam3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam3.Location = new System.Drawing.Point(103, 53);
			this.textBoxParam3.Name = "textBoxParam3";
			this.textBoxParam3.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam3.TabIndex = 5;
			this.textBoxParam3.Visible = false;
			// 
			// labelParam4
			// 
			this.labelParam4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam4.AutoSize = true;
			this.labelParam4.Location = new System.Drawing.Point(3, 81);
			this.labelParam4.Name = "labelParam4";
			this.labelParam4.Size = new System.Drawing.Size(45, 12);
			this.labelParam4.TabIndex = 6;
			this.labelParam4.Text = "Param4:";
			this.labelParam4.Visible = false;
			// 
			// textBoxParam4
			// 
			this.textBoxParam4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam4.Location = new System.Drawing.Point(103, 78);
			this.textBoxParam4.Name = "textBoxParam4";
			this.textBoxParam4.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam4.TabIndex = 7;
			this.textBoxParam4.Visible = false;
			// 
			// labelParam5
			// 
			this.labelParam5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam5.AutoSize = true;
			this.labelParam5.Location = new System.Drawing.Point(3, 106);
			this.labelParam5.Name = "labelParam5";
			this.labelParam5.Size = new System.Drawing.Size(45, 12);
			this.labelParam5.TabIndex = 8;
			this.labelParam5.Text = "Param5:";
			this.labelParam5.Visible = false;
			// 
			// textBoxParam5
			// 
			this.textBoxParam5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam5.Location = new System.Drawing.Point(103, 103);
			this.textBoxParam5.Name = "textBoxParam5";
			this.textBoxParam5.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam5.TabIndex = 9;
			this.textBoxParam5.Visible = false;
			// 
			// labelParam6
			// 
			this.labelParam6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam6.AutoSize = true;
			this.labelParam6.Location = new System.Drawing.Point(3, 131);
			this.labelParam6.Name = "labelParam6";
			this.labelParam6.Size = new System.Drawing.Size(45, 12);
			this.labelParam6.TabIndex = 10;
			this.labelParam6.Text = "Param6:";
			this.labelParam6.Visible = false;
			// 
			// textBoxParam6
			// 
			this.textBoxParam6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam6.Location = new System.Drawing.Point(103, 128);
			this.textBoxParam6.Name = "textBoxParam6";
			this.textBoxParam6.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam6.TabIndex = 11;
			this.textBoxParam6.Visible = false;
			// 
			// labelParam7
			// 
			this.labelParam7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam7.AutoSize = true;
			this.labelParam7.Location = new System.Drawing.Point(3, 156);
			this.labelParam7.Name = "labelParam7";
			this.labelParam7.Size = new System.Drawing.Size(45, 12);
			this.labelParam7.TabIndex = 12;
			this.labelParam7.Text = "Param7:";
			this.labelParam7.Visible = false;
			// 
			// textBoxParam7
			// 
			this.textBoxParam7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam7.Location = new System.Drawing.Point(103, 153);
			this.textBoxParam7.Name = "textBoxParam7";
			this.textBoxParam7.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam7.TabIndex = 13;
			this.textBoxParam7.Visible = false;
			// 
			// labelParam8
			// 
			this.labelParam8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam8.AutoSize = true;
			this.labelParam8.Location = new System.Drawing.Point(3, 181);
			this.labelParam8.Name = "labelParam8";
			this.labelParam8.Size = new System.Drawing.Size(45, 12);
			this.labelParam8.TabIndex = 14;
			this.labelParam8.Text = "Param8:";
			this.labelParam8.Visible = false;
			// 
			// textBoxParam8
			// 
			this.textBoxParam8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam8.Location = new System.Drawing.Point(103, 178);
			this.textBoxParam8.Name = "textBoxParam8";
			this.textBoxParam8.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam8.TabIndex = 15;
			this.textBoxParam8.Visible = false;
			// 
			// labelParam9
			// 
			this.labelParam9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam9.AutoSize = true;
			this.labelParam9.Location = new System.Drawing.Point(3, 206);
			this.labelParam9.Name = "labelParam9";
			this.labelParam9.Size = new System.Drawing.Size(45, 12);
			this.labelParam9.TabIndex = 16;
			this.labelParam9.Text = "Param9:";
			this.labelParam9.Visible = false;
			// 
			// textBoxParam9
			// 
			this.textBoxParam9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam9.Location = new System.Drawing.Point(103, 203);
			this.textBoxParam9.Name = "textBoxParam9";
			this.textBoxParam9.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam9.TabIndex = 17;
			this.textBoxParam9.Visible = false;
			// 
			// labelParam10
			// 
			this.labelParam10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam10.AutoSize = true;
			this.labelParam10.Location = new System.Drawing.Point(3, 231);
			this.labelParam10.Name = "labelParam10";
			this.labelParam10.Size = new System.Drawing.Size(51, 12);
			this.labelParam10.TabIndex = 18;
			this.labelParam10.Text = "Param10:";
			this.labelParam10.Visible = false;
			// 
			// textBoxParam10
			// 
			this.textBoxParam10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam10.Location = new System.Drawing.Point(103, 228);
			this.textBoxParam10.Name = "textBoxParam10";
			this.textBoxParam10.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam10.TabIndex = 19;
			this.textBoxParam10.Visible = false;
			// 
			// labelParam11
			// 
			this.labelParam11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam11.AutoSize = true;
			this.labelParam11.Location = new System.Drawing.Point(3, 256);
			this.labelParam11.Name = "labelParam11";
			this.labelParam11.Size = new System.Drawing.Size(51, 12);
			this.labelParam11.TabIndex = 20;
			this.labelParam11.Text = "Param11:";
			this.labelParam11.Visible = false;
			// 
			// textBoxParam11
			// 
			this.textBoxParam11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam11.Location = new System.Drawing.Point(103, 253);
			this.textBoxParam11.Name = "textBoxParam11";
			this.textBoxParam11.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam11.TabIndex = 21;
			this.textBoxParam11.Visible = false;
			// 
			// labelParam12
			// 
			this.labelParam12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelParam12.AutoSize = true;
			this.labelParam12.Location = new System.Drawing.Point(3, 281);
			this.labelParam12.Name = "labelParam12";
			this.labelParam12.Size = new System.Drawing.Size(51, 12);
			this.labelParam12.TabIndex = 22;
			this.labelParam12.Text = "Param12:";
			this.labelParam12.Visible = false;
			// 
			// textBoxParam12
			// 
			this.textBoxParam12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxParam12.Location = new System.Drawing.Point(103, 278);
			this.textBoxParam12.Name = "textBoxParam12";
			this.textBoxParam12.Size = new System.Drawing.Size(94, 19);
			this.textBoxParam12.TabIndex = 23;
			this.textBoxParam12.Visible = false;
			// 
			// ParamsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ParamsControl";
			this.Size = new System.Drawing.Size(200, 300);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
