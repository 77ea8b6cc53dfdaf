namespace IxveMex.Tests
{
    partial class SampleRecognize
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelSensorStatus = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.textBoxGesture = new System.Windows.Forms.TextBox();
            this.buttonPollingSwitch = new System.Windows.Forms.Button();
            this.labelCalibrationStatus = new System.Windows.Forms.Label();
            this.checkBoxRecognitionEnabled = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelSensorStatus
            // 
            this.labelSensorStatus.AutoSize = true;
            this.labelSensorStatus.Location = new System.Drawing.Point(23, 115);
            this.labelSensorStatus.Name = "labelSensorStatus";
            this.labelSensorStatus.Size = new System.Drawing.Size(71, 13);
            this.labelSensorStatus.TabIndex = 51;
            this.labelSensorStatus.Text = "Sensor status";
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(500, 134);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(101, 23);
            this.buttonClose.TabIndex = 54;
            this.buttonClose.Text = "Exit";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // textBoxGesture
            // 
            this.textBoxGesture.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxGesture.Font = new System.Drawing.Font("Microsoft Sans Serif", 52F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxGesture.Location = new System.Drawing.Point(26, 12);
            this.textBoxGesture.Name = "textBoxGesture";
            this.textBoxGesture.Size = new System.Drawing.Size(575, 79);
            this.textBoxGesture.TabIndex = 57;
            this.textBoxGesture.Text = "Initializing...";
            this.textBoxGesture.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonPollingSwitch
            // 
            this.buttonPollingSwitch.Location = new System.Drawing.Point(234, 134);
            this.buttonPollingSwitch.Name = "buttonPollingSwitch";
            this.buttonPollingSwitch.Size = new System.Drawing.Size(160, 23);
            this.buttonPollingSwitch.TabIndex = 58;
            this.buttonPollingSwitch.Text = "Start Position Polling";
            this.buttonPollingSwitch.UseVisualStyleBackColor = true;
            this.buttonPollingSwitch.Click += new System.EventHandler(this.buttonPollingSwitch_Click);
            // 
            // labelCalibrationStatus
            // 
            this.labelCalibrationStatus.AutoSize = true;
            this.labelCalibrationStatus.Location = new System.Drawing.Point(23, 139);
            this.labelCalibrationStatus.Name = "labelCalibrationStatus";
            this.labelCalibrationStatus.Size = new System.Drawing.Size(101, 13);
            this.labelCalibrationStatus.TabIndex = 59;
            this.labelCalibrationStatus.Text = "Calibration not done";
            // 
            // checkBoxRecognitionEnabled
            // 
            this.checkBoxRecognitionEnabled.AutoSize = true;
            this.checkBoxRecognitionEnabled.Checked = true;
            this.checkBoxRecognitionEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRecognitionEnabled.Location = new System.Drawing.Point(234, 114);
            this.checkBoxRecognitionEnabled.Name = "checkBoxRecognitionEnabled";
            this.checkBoxRecognitionEnabled.Size = new System.Drawing.Size(123, 17);
            this.checkBoxRecognitionEnabled.TabIndex = 60;
            this.checkBoxRecognitionEnabled.Text = "Gesture Recognition";
            this.checkBoxRecognitionEnabled.UseVisualStyleBackColor = true;
            this.checkBoxRecognitionEnabled.CheckedChanged += new System.EventHandler(this.checkBoxRecognitionEnabled_CheckedChanged);
            // 
            // SampleRecognize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 166);
            this.Controls.Add(this.checkBoxRecognitionEnabled);
            this.Controls.Add(this.labelCalibrationStatus);
            this.Controls.Add(this.buttonPollingSwitch);
            this.Controls.Add(this.textBoxGesture);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelSensorStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SampleRecognize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SampleRecognize";
            this.Shown += new System.EventHandler(this.SampleRecognize_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSensorStatus;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.TextBox textBoxGesture;
        private System.Windows.Forms.Button buttonPollingSwitch;
        private System.Windows.Forms.Label labelCalibrationStatus;
        private System.Windows.Forms.CheckBox checkBoxRecognitionEnabled;
    }
}
