using IxveMex.Utils;

namespace IxveMex
{
	sealed partial class IxveMexForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private DorroDex.ShemaMenControl shemaMenControl1;
		private XNAGraphicsDevice.XNAControl xnaVisual1;
		private CodeGeneratorControl codeGeneratorControl;
		private NavigateXNAControl navigateXNAControl1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.ToolStripButton sensorAddAction;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripComboBox comboBox;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSplitButton markerToolStripSplitButton;
		private System.Windows.Forms.ToolStripMenuItem modifyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteMarkersAction;
		private System.Windows.Forms.ToolStripButton timePointerToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripTextBox textBoxExName;
		private System.Windows.Forms.ToolStrip toolStrip1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxveMexForm));
			this.xnaVisual1 = new XNAGraphicsDevice.XNAControl();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.closeButton = new System.Windows.Forms.Button();
			this.sensorAddAction = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.comboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.markerToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteMarkersAction = new System.Windows.Forms.ToolStripMenuItem();
			this.timePointerToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.textBoxExName = new System.Windows.Forms.ToolStripTextBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.navigateXNAControl1 = new NavigateXNAControl();
			this.codeGeneratorControl = new CodeGeneratorControl();
			this.shemaMenControl1 = new DorroDex.ShemaMenControl();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xnaVisual1
			// 
			this.xnaVisual1.Location = new System.Drawing.Point(12, 32);
			this.xnaVisual1.Name = Licensing.StringTable.GetString(7230);
			this.xnaVisual1.Project = null;
			this.xnaVisual1.Size = new System.Drawing.Size(426, 415);
			this.xnaVisual1.TabIndex = 31;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = Licensing.StringTable.GetString(5008);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(1266, 717);
			this.closeButton.Name = Licensing.StringTable.GetString(7251);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 37;
			this.closeButton.Text = Licensing.StringTable.GetString(4288);
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.exitAction_Click);
			// 
			// sensorAddAction
			// 
			this.sensorAddAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sensorAddAction.Image = ((System.Drawing.Image)(resources.GetObject(Licensing.StringTable.GetString(7272))));
			this.sensorAddAction.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sensorAddAction.Name = Licensing.StringTable.GetString(7307);
			this.sensorAddAction.Size = new System.Drawing.Size(23, 22);
			this.sensorAddAction.Text = Licensing.StringTable.GetString(7330);
			this.sensorAddAction.Click += new System.EventHandler(this.sensorAddAction_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = Licensing.StringTable.GetString(7359);
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// comboBox
			// 
			this.comboBox.AutoSize = false;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.comboBox.Name = Licensing.StringTable.GetString(7398);
			this.comboBox.Size = new System.Drawing.Size(221, 23);
			this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = Licensing.StringTable.GetString(7431);
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// markerToolStripSplitButton
			// 
			this.markerToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.markerToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.modifyToolStripMenuItem,
			this.deleteMarkersAction});
			this.markerToolStripSplitButton.Enabled = false;
			this.markerToolStripSplitButton.Image = ((System.Drawing.Image)(resources.GetObject(Licensing.StringTable.GetString(7470))));
			this.markerToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Lime;
			this.markerToolStripSplitButton.Name = Licensing.StringTable.GetString(7503);
			this.markerToolStripSplitButton.Size = new System.Drawing.Size(32, 22);
			this.markerToolStripSplitButton.Text = Licensing.StringTable.GetString(7524);
			this.markerToolStripSplitButton.ButtonClick += new System.EventHandler(this.modifyToolStripMenuItem_Click);
			// 
			// modifyToolStripMenuItem
			// 
			this.modifyToolStripMenuItem.Name = Licensing.StringTable.GetString(7535);
			this.modifyToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
			this.modifyToolStripMenuItem.Text = Licensing.StringTable.GetString(7592);
			this.modifyToolStripMenuItem.Click += new System.EventHandler(this.breakLineToolStripMenuItem_Click);
			// 
			// deleteMarkersAction
			// 
			this.deleteMarkersAction.Name = Licensing.StringTable.GetString(7601);
			this.deleteMarkersAction.Size = new System.Drawing.Size(121, 22);
			this.deleteMarkersAction.Text = Licensing.StringTable.GetString(7658);
			this.deleteMarkersAction.Click += new System.EventHandler(this.saveMarkersAction_Click);
			// 
			// timePointerToolStripButton
			// 
			this.timePointerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.timePointerToolStripButton.Enabled = false;
			this.timePointerToolStripButton.Image = Licensing.LocalizedStrings.delete;
			this.timePointerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.timePointerToolStripButton.Name = Licensing.StringTable.GetString(7679);
			this.timePointerToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.timePointerToolStripButton.Text = Licensing.StringTable.GetString(7714);
			this.timePointerToolStripButton.Click += new System.EventHandler(this.deleteMarkersAction_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = Licensing.StringTable.GetString(7743);
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// textBoxExName
			// 
			this.textBoxExName.AutoSize = false;
			this.textBoxExName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxExName.Name = Licensing.StringTable.GetString(7782);
			this.textBoxExName.ReadOnly = true;
			this.textBoxExName.Size = new System.Drawing.Size(80, 23);
			this.textBoxExName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sensorAddAction,
			this.toolStripSeparator1,
			this.comboBox,
			this.textBoxExName,
			this.toolStripSeparator2,
			this.markerToolStripSplitButton,
			this.timePointerToolStripButton,
			this.toolStripSeparator3});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = Licensing.StringTable.GetString(7817);
			this.toolStrip1.Size = new System.Drawing.Size(1370, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = Licensing.StringTable.GetString(3854);
			// 
			// navigateXNAControl1
			// 
			this.navigateXNAControl1.Enabled = false;
			this.navigateXNAControl1.Location = new System.Drawing.Point(12, 453);
			this.navigateXNAControl1.Name = Licensing.StringTable.GetString(7848);
			this.navigateXNAControl1.Size = new System.Drawing.Size(422, 224);
			this.navigateXNAControl1.TabIndex = 36;
			// 
			// codeGeneratorControl
			// 
			this.codeGeneratorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.codeGeneratorControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.codeGeneratorControl.Enabled = false;
			this.codeGeneratorControl.Location = new System.Drawing.Point(952, 30);
			this.codeGeneratorControl.Name = Licensing.StringTable.GetString(7885);
			this.codeGeneratorControl.Size = new System.Drawing.Size(406, 678);
			this.codeGeneratorControl.TabIndex = 35;
			// 
			// shemaMenControl1
			// 
			this.shemaMenControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.shemaMenControl1.AppBone = GestureLibrary.Api.senseJointType.ShoulderCenter;
			this.shemaMenControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.shemaMenControl1.Enabled = false;
			this.shemaMenControl1.Location = new System.Drawing.Point(444, 30);
			this.shemaMenControl1.MainBone = GestureLibrary.Api.senseJointType.ShoulderCenter;
			this.shemaMenControl1.Mask = null;
			this.shemaMenControl1.Name = Licensing.StringTable.GetString(7926);
			this.shemaMenControl1.PlayMarks = null;
			this.shemaMenControl1.PlayPointer = 0;
			this.shemaMenControl1.Seat = false;
			this.shemaMenControl1.Size = new System.Drawing.Size(502, 678);
			this.shemaMenControl1.TabIndex = 32;
			// 
			// IxveMexForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(1370, 749);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.navigateXNAControl1);
			this.Controls.Add(this.codeGeneratorControl);
			this.Controls.Add(this.shemaMenControl1);
			this.Controls.Add(this.xnaVisual1);
			this.Controls.Add(this.toolStrip1);
			this.Name = Licensing.StringTable.GetString(7957);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = Licensing.StringTable.GetString(7984);
			this.Load += new System.EventHandler(this.IxveMexForm_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
