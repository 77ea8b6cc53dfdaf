/*
 * A Windows Forms panel that copies four of its check boxes and five trajectory radio buttons onto
 * a SceletonProject and offers three toolbar buttons for zooming. Setting Project pushes the
 * current control states into the project in one pass. After that, each CheckedChanged handler
 * writes one project property when the user changes a control. Snap resets Zoom and calls
 * SetPosition, and the zoom buttons pass a wheel delta to MouseWheel. The host calls OnArm to
 * force the arm box on in two selection modes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Licensing;
using static DorroDex.ShemaMenControl;
using SceletonXNA;

namespace IxveMex
{
    /// <summary>
    /// Panel that writes the view and trajectory choices into a SceletonProject and drives its
    /// zoom.
    /// </summary>
    public sealed class NavigateXNAControl : UserControl
    {
        /// <summary>
        /// Stays null until the Project setter runs; it is the only object the handlers write to.
        /// </summary>
        private SceletonProject project;
        private IContainer components;
        private GroupBox groupBoxTrajectory;
        private CheckBox checkBoxOption;
        /// <summary>
        /// Maps to Trajectory.None.
        /// </summary>
        private RadioButton radioButtonNoTrajectory;
        private RadioButton radioButtonAllWay;
        private RadioButton radioButtonLast25Frames;
        /// <summary>
        /// Maps to Trajectory.All, and it is the radio button checked when the panel is built.
        /// </summary>
        private RadioButton radioButtonNoTrajektory;
        private RadioButton radioButtonLast100Frames;
        private GroupBox groupBoxView;
        private CheckBox checkBoxSkelet;
        private CheckBox checkBoxProjectionXZ;
        private CheckBox checkBoxProjectionXY;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonSnap;
        private ToolStripButton toolStripButtonZoomOut;
        private ToolStripButton toolStripButtonZoomIn;
        private CheckBox checkBoxArm;

        public NavigateXNAControl()
        {
            this.InitializeComponent();
        }

        public SceletonProject Project
        {
            // There is no getter, so the project cannot be read back through this property. A null
            // value throws at the first property write below.
            set
            {
                // Copies the boxes' and the trajectory buttons' current states into the new
                // project, so the view matches the panel from the start.
                this.project = value;
                // With the default layout only the skeleton and XY boxes are checked, so a new
                // project gets ShowSceleton and ShowProjectionXY true and ShowProjectionXZ and
                // ShowArm false.
                this.project.ShowProjectionXY = this.checkBoxProjectionXY.Checked;
                this.project.ShowProjectionXZ = this.checkBoxProjectionXZ.Checked;
                this.project.ShowSceleton = this.checkBoxSkelet.Checked;
                this.project.ShowArm = this.checkBoxArm.Checked;
                // The last branch belongs to radioButtonNoTrajektory. At startup only that button
                // is checked, so all four tests fail and ShowTrajectory becomes All.
                this.project.ShowTrajectory = this.radioButtonAllWay.Checked ? SceletonProject.Trajectory.Selected
                    : this.radioButtonLast100Frames.Checked ? SceletonProject.Trajectory.Stepped
                    : this.radioButtonLast25Frames.Checked ? SceletonProject.Trajectory.Played
                    : this.radioButtonNoTrajectory.Checked ? SceletonProject.Trajectory.None : SceletonProject.Trajectory.All;
            }
        }

        /// <summary>
        /// Every handler dereferences project, so Project must be set before the user touches any
        /// control.
        /// </summary>
        private void checkBoxSkelet_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowSceleton = this.checkBoxSkelet.Checked;
        }

        private void checkBoxProjectionXY_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowProjectionXY = this.checkBoxProjectionXY.Checked;
        }

        private void checkBoxProjectionXZ_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowProjectionXZ = this.checkBoxProjectionXZ.Checked;
        }

        /// <summary>
        /// None of the radio handlers tests Checked, so each one also runs when its button is
        /// unchecked.
        /// </summary>
        private void radioButtonNoTrajektory_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowTrajectory = SceletonProject.Trajectory.All;
        }

        private void radioButtonAllWay_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowTrajectory = SceletonProject.Trajectory.Selected;
        }

        private void radioButtonLast100Frames_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowTrajectory = SceletonProject.Trajectory.Stepped;
        }

        private void radioButtonLast25Frames_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowTrajectory = SceletonProject.Trajectory.Played;
        }

        private void radioButtonNoTrajectory_CheckedChanged(object sender, EventArgs e)
        {
            this.project.ShowTrajectory = SceletonProject.Trajectory.None;
        }

        private void buttonSnap_Click(object sender, EventArgs e)
        {
            // The fixed zoom is restored before SetPosition runs.
            this.project.Zoom = 0.7f;
            this.project.SetPosition();
        }
       

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            // 120 is one standard Windows wheel notch, so each press zooms like one wheel step;
            // negative zooms out.
            this.project.MouseWheel(-120);
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            // This mirrors the zoom-out button, and the positive delta zooms in by one notch.
            this.project.MouseWheel(120);
        }

        private void checkBoxArm_CheckedChanged(object sender, EventArgs e)
        {
            project.ShowArm = this.checkBoxArm.Checked;
        }

        /// <summary>
        /// Only ever checks the box; in other modes the user's choice stays. Checking it fires
        /// checkBoxArm_CheckedChanged, but only if it was unchecked.
        /// </summary>
        public void OnArm(ModeSelect mode)
        {
            // Setting Checked to true on a box that is already checked raises no event, so
            // repeated calls leave the project alone.
            if (mode == ModeSelect.bodySelect || mode==ModeSelect.twoSelect)
                checkBoxArm.Checked = true;
        }

        protected override void Dispose(Boolean disposing)
        {
            // Owned components are released only on an explicit Dispose, not from the finalizer
            // path. The base call always runs last.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Default Checked states are set before the handlers are attached, so building the panel
        /// never reaches the still-null project.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NavigateXNAControl));
            this.groupBoxTrajectory = new GroupBox();
            this.checkBoxOption = new CheckBox();
            this.radioButtonNoTrajectory = new RadioButton();
            this.radioButtonAllWay = new RadioButton();
            this.radioButtonLast25Frames = new RadioButton();
            this.radioButtonNoTrajektory = new RadioButton();
            this.radioButtonLast100Frames = new RadioButton();
            this.groupBoxView = new GroupBox();
            this.checkBoxSkelet = new CheckBox();
            this.checkBoxProjectionXZ = new CheckBox();
            this.checkBoxProjectionXY = new CheckBox();
            this.toolStrip = new ToolStrip();
            this.toolStripButtonSnap = new ToolStripButton();
            this.toolStripButtonZoomOut = new ToolStripButton();
            this.toolStripButtonZoomIn = new ToolStripButton();
            this.checkBoxArm = new CheckBox();
            this.groupBoxTrajectory.SuspendLayout();
            this.groupBoxView.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTrajectory
            // 
            this.groupBoxTrajectory.Controls.Add(this.checkBoxOption);
            this.groupBoxTrajectory.Controls.Add(this.radioButtonNoTrajectory);
            this.groupBoxTrajectory.Controls.Add(this.radioButtonAllWay);
            this.groupBoxTrajectory.Controls.Add(this.radioButtonLast25Frames);
            this.groupBoxTrajectory.Controls.Add(this.radioButtonNoTrajektory);
            this.groupBoxTrajectory.Controls.Add(this.radioButtonLast100Frames);
            this.groupBoxTrajectory.Location = new Point(186, 36);
            this.groupBoxTrajectory.Name = StringTable.GetString(3123);
            this.groupBoxTrajectory.Size = new Size(230, 181);
            this.groupBoxTrajectory.TabIndex = 32;
            this.groupBoxTrajectory.TabStop = false;
            this.groupBoxTrajectory.Text = StringTable.GetString(3142);
            // 
            // checkBoxOption
            // 
            this.checkBoxOption.AutoSize = true;
            this.checkBoxOption.Location = new Point(17, 151);
            this.checkBoxOption.Name = StringTable.GetString(3163);
            this.checkBoxOption.Size = new Size(62, 17);
            this.checkBoxOption.TabIndex = 31;
            this.checkBoxOption.Text = StringTable.GetString(3186);
            this.checkBoxOption.UseVisualStyleBackColor = true;
            this.checkBoxOption.Visible = false;
            // 
            // radioButtonNoTrajectory
            // 
            this.radioButtonNoTrajectory.AutoSize = true;
            this.radioButtonNoTrajectory.Location = new Point(17, 110);
            this.radioButtonNoTrajectory.Name = StringTable.GetString(3199);
            this.radioButtonNoTrajectory.Size = new Size(120, 17);
            this.radioButtonNoTrajectory.TabIndex = 31;
            this.radioButtonNoTrajectory.Text = StringTable.GetString(3246);
            this.radioButtonNoTrajectory.UseVisualStyleBackColor = true;
            this.radioButtonNoTrajectory.CheckedChanged += new EventHandler(this.radioButtonNoTrajectory_CheckedChanged);
            // 
            // radioButtonAllWay
            // 
            this.radioButtonAllWay.AutoSize = true;
            this.radioButtonAllWay.Location = new Point(17, 41);
            this.radioButtonAllWay.Name = StringTable.GetString(3287);
            this.radioButtonAllWay.Size = new Size(139, 17);
            this.radioButtonAllWay.TabIndex = 30;
            this.radioButtonAllWay.Text = StringTable.GetString(3330);
            this.radioButtonAllWay.UseVisualStyleBackColor = true;
            this.radioButtonAllWay.CheckedChanged += new EventHandler(this.radioButtonAllWay_CheckedChanged);
            // 
            // radioButtonLast25Frames
            // 
            this.radioButtonLast25Frames.AutoSize = true;
            this.radioButtonLast25Frames.Location = new Point(17, 87);
            this.radioButtonLast25Frames.Name = StringTable.GetString(3377);
            this.radioButtonLast25Frames.Size = new Size(93, 17);
            this.radioButtonLast25Frames.TabIndex = 30;
            this.radioButtonLast25Frames.Text = StringTable.GetString(3416);
            this.radioButtonLast25Frames.UseVisualStyleBackColor = true;
            this.radioButtonLast25Frames.CheckedChanged += new EventHandler(this.radioButtonLast25Frames_CheckedChanged);
            // 
            // radioButtonNoTrajektory
            // 
            this.radioButtonNoTrajektory.AutoSize = true;
            this.radioButtonNoTrajektory.Checked = true;
            this.radioButtonNoTrajektory.Location = new Point(17, 18);
            this.radioButtonNoTrajektory.Name = StringTable.GetString(3447);
            this.radioButtonNoTrajektory.Size = new Size(111, 17);
            this.radioButtonNoTrajektory.TabIndex = 28;
            this.radioButtonNoTrajektory.TabStop = true;
            this.radioButtonNoTrajektory.Text = StringTable.GetString(3492);
            this.radioButtonNoTrajektory.UseVisualStyleBackColor = true;
            this.radioButtonNoTrajektory.CheckedChanged += new EventHandler(this.radioButtonNoTrajektory_CheckedChanged);
            // 
            // radioButtonLast100Frames
            // 
            this.radioButtonLast100Frames.AutoSize = true;
            this.radioButtonLast100Frames.Location = new Point(17, 64);
            this.radioButtonLast100Frames.Name = StringTable.GetString(3531);
            this.radioButtonLast100Frames.Size = new Size(141, 17);
            this.radioButtonLast100Frames.TabIndex = 29;
            this.radioButtonLast100Frames.Text = StringTable.GetString(3586);
            this.radioButtonLast100Frames.UseVisualStyleBackColor = true;
            this.radioButtonLast100Frames.CheckedChanged += new EventHandler(this.radioButtonLast100Frames_CheckedChanged);
            // 
            // groupBoxView
            // 
            this.groupBoxView.Controls.Add(this.checkBoxArm);
            this.groupBoxView.Controls.Add(this.checkBoxSkelet);
            this.groupBoxView.Controls.Add(this.checkBoxProjectionXZ);
            this.groupBoxView.Controls.Add(this.checkBoxProjectionXY);
            this.groupBoxView.Location = new Point(3, 36);
            this.groupBoxView.Name = StringTable.GetString(137);
            this.groupBoxView.Size = new Size(177, 127);
            this.groupBoxView.TabIndex = 31;
            this.groupBoxView.TabStop = false;
            this.groupBoxView.Text = StringTable.GetString(3635);
            // 
            // checkBoxSkelet
            // 
            this.checkBoxSkelet.AutoSize = true;
            this.checkBoxSkelet.Checked = true;
            this.checkBoxSkelet.CheckState = CheckState.Checked;
            this.checkBoxSkelet.Location = new Point(19, 19);
            this.checkBoxSkelet.Name = StringTable.GetString(3644);
            this.checkBoxSkelet.Size = new Size(98, 17);
            this.checkBoxSkelet.TabIndex = 24;
            this.checkBoxSkelet.Text = StringTable.GetString(3679);
            this.checkBoxSkelet.UseVisualStyleBackColor = true;
            this.checkBoxSkelet.CheckedChanged += new EventHandler(this.checkBoxSkelet_CheckedChanged);
            // 
            // checkBoxProjectionXZ
            // 
            this.checkBoxProjectionXZ.AutoSize = true;
            this.checkBoxProjectionXZ.Location = new Point(19, 67);
            this.checkBoxProjectionXZ.Name = StringTable.GetString(3706);
            this.checkBoxProjectionXZ.Size = new Size(103, 17);
            this.checkBoxProjectionXZ.TabIndex = 26;
            this.checkBoxProjectionXZ.Text = StringTable.GetString(3749);
            this.checkBoxProjectionXZ.UseVisualStyleBackColor = true;
            this.checkBoxProjectionXZ.CheckedChanged += new EventHandler(this.checkBoxProjectionXZ_CheckedChanged);
            // 
            // checkBoxProjectionXY
            // 
            this.checkBoxProjectionXY.AutoSize = true;
            this.checkBoxProjectionXY.Checked = true;
            this.checkBoxProjectionXY.CheckState = CheckState.Checked;
            this.checkBoxProjectionXY.Location = new Point(19, 42);
            this.checkBoxProjectionXY.Name = StringTable.GetString(3780);
            this.checkBoxProjectionXY.Size = new Size(105, 17);
            this.checkBoxProjectionXY.TabIndex = 25;
            this.checkBoxProjectionXY.Text = StringTable.GetString(3823);
            this.checkBoxProjectionXY.UseVisualStyleBackColor = true;
            this.checkBoxProjectionXY.CheckedChanged += new EventHandler(this.checkBoxProjectionXY_CheckedChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonSnap,
                this.toolStripButtonZoomOut,
                this.toolStripButtonZoomIn});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = StringTable.GetString(3854);
            this.toolStrip.Size = new Size(422, 25);
            this.toolStrip.TabIndex = 33;
            this.toolStrip.Text = StringTable.GetString(3875);
            // 
            // toolStripButtonSnap
            // 
            this.toolStripButtonSnap.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSnap.Image = (Image)resources.GetObject(StringTable.GetString(3910));
            this.toolStripButtonSnap.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonSnap.Name = StringTable.GetString(3943);
            this.toolStripButtonSnap.Size = new Size(23, 22);
            this.toolStripButtonSnap.Text = StringTable.GetString(3964);
            this.toolStripButtonSnap.Click += new EventHandler(this.buttonSnap_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = (Image)resources.GetObject(StringTable.GetString(3997));
            this.toolStripButtonZoomOut.ImageTransparentColor = Color.Lime;
            this.toolStripButtonZoomOut.Name = StringTable.GetString(4030);
            this.toolStripButtonZoomOut.Size = new Size(23, 22);
            this.toolStripButtonZoomOut.Text = StringTable.GetString(4051);
            this.toolStripButtonZoomOut.Click += new EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = (Image)resources.GetObject(StringTable.GetString(4060));
            this.toolStripButtonZoomIn.ImageTransparentColor = Color.Lime;
            this.toolStripButtonZoomIn.Name = StringTable.GetString(4095);
            this.toolStripButtonZoomIn.Size = new Size(23, 22);
            this.toolStripButtonZoomIn.Text = StringTable.GetString(4118);
            this.toolStripButtonZoomIn.Click += new EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // checkBoxArm
            // 
            this.checkBoxArm.AutoSize = true;
            this.checkBoxArm.Location = new Point(19, 90);
            this.checkBoxArm.Name = StringTable.GetString(4129);
            this.checkBoxArm.Size = new Size(74, 17);
            this.checkBoxArm.TabIndex = 27;
            this.checkBoxArm.Text = StringTable.GetString(4154);
            this.checkBoxArm.UseVisualStyleBackColor = true;
            this.checkBoxArm.CheckedChanged += new EventHandler(this.checkBoxArm_CheckedChanged);
            // 
            // NavigateXNAControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.groupBoxTrajectory);
            this.Controls.Add(this.groupBoxView);
            this.Name = StringTable.GetString(4171);
            this.Size = new Size(422, 224);
            this.groupBoxTrajectory.ResumeLayout(false);
            this.groupBoxTrajectory.PerformLayout();
            this.groupBoxView.ResumeLayout(false);
            this.groupBoxView.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
