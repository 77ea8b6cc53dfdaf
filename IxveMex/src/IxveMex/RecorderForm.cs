/*
 * Records Kinect skeleton frames in a Windows Forms dialog and saves them to a file. The timer's
 * first tick creates and initialises the driver, hooks the video and skeleton events and applies
 * the seat setting; later ticks refresh the frame count and elapsed time. While the record toggle
 * is on, each tracked skeleton goes into an in-memory list, with time measured from the first
 * captured frame. Save & Close stops the driver, offers a save dialog when frames exist, writes
 * them with the seat flag and closes the form, and Dispose unhooks the events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EditorMotionLibrary;
using sense.KinectLibrary.Api;
using sense.KinectLibrary.API;
using sense.KinectLibrary.Api.Skeleton;
using sense.KinectLibrary.Impl;
using GestureLibrary.Api;
using Microsoft.Kinect;
using System.IO;

namespace IxveMex
{
    public sealed class RecorderForm : Form
    {
        #region fields

        /// <summary>
        /// Null until the first timer tick, and every handler that touches the sensor checks it
        /// first, so control changes made earlier never reach the device.
        /// </summary>
        private IKinectDriver _kinectDriver;
        /// <summary>
        /// Captured frames in arrival order; the 1000 only presizes the list, which grows past it.
        /// Reset clears it and saving copies it to an array.
        /// </summary>
        private readonly List<IMark> _skelInfo = new List<IMark>(1000);
        private long _startTimestamp;
        /// <summary>
        /// Milliseconds since _startTimestamp for the latest frame; TimerTick shows it.
        /// </summary>
        private long _timestamp;
        /// <summary>
        /// Gates both frame capture in OnSkeletonTracked and the label refresh in TimerTick.
        /// </summary>
        private bool _isRecordEnadbled;
        /// <summary>
        /// Tells the next captured frame to become the zero point for elapsed time.
        /// </summary>
        private bool _isRecordStarting;
        private IContainer _components;
        private Label label1;
        private NumericUpDown _angleSelector;
        private GroupBox groupBox1;
        private Label _elapsedInfo;
        private Label _skeltonCount;
        private Label label3;
        private CheckBox _seatCheck;
        private CheckBox recordCheck;
        private Button resetButton;
        private Label label5;
        private Label label4;
        private PictureBox _video;
        private Button btnCancel;
        private Timer timer1;
        private SaveFileDialog _saveFileDialog;
        /// <summary>
        /// Stays empty until a save succeeds, then holds the chosen file name without its folder or
        /// extension.
        /// </summary>
        public string _savedRecord = "";
        /// <summary>
        /// Ensures the driver is created once, on the first timer tick.
        /// </summary>
        private bool _isInitKinect = true;
        private Label label6;
        private ComboBox _filterCombo;

        #endregion

        public RecorderForm()
        {
            InitializeComponent();
            // label4 is the status line, which InitKinect later replaces with an available or
            // unavailable message.
            label4.Text = Localization.Get.SkeletonFromKinect;
            _filterCombo.SelectedIndex = 0;
        }
                
        /// <summary>
        /// The control group starts disabled in the designer and is enabled here only when a video
        /// provider exists, so without video no recording controls can be used.
        /// </summary>
        private void InitKinect()
        {
            IKinectDriver kinect = new KinectDriver();
            kinect.Init();
            this._kinectDriver = kinect;

            var sensor = _kinectDriver.Kinect;
            if (sensor != null)
            {
                // Setting Value raises AngleSelectorValueChanged, which writes the same angle back
                // to the sensor because _kinectDriver is already assigned. Value must lie within
                // -27..27 or NumericUpDown throws.
                _angleSelector.Value = sensor.ElevationAngle;
            }

            //camera
            if (_kinectDriver.VideoProvider != null)
            {
                label4.Text = Localization.Get.EnableKinect;
                groupBox1.Enabled = true;
            }
            else
            {
                label4.Text = Localization.Get.IsntKinectAvailable;
            }

            if (_kinectDriver.VideoProvider != null)
            {
                _kinectDriver.VideoProvider.OnNewFrame += VideoProviderOnOnNewFrame;
            }

            //skeleton event
            _kinectDriver.SkeletonTracker.OnSkeletonEvent += OnSkeletonTracked;

            // The seat box starts checked, and its change event fires before the driver exists and
            // is skipped there, so the setting is applied here instead.
            if (_seatCheck.Checked)
            {
                _kinectDriver.SetSeat(true);
            }
        }

        /// <summary>
        /// Runs for every tracked skeleton; frames that arrive while recording is off are dropped,
        /// not buffered.
        /// </summary>
        private void OnSkeletonTracked(IMark info)
        {
            if (!_isRecordEnadbled)
            {
                return;
            }

            _skelInfo.Add(info);

            // The first frame after recording starts or a reset sets the zero point, so elapsed
            // time counts from the first captured frame rather than from the click.
            if (_isRecordStarting)
            {
                _startTimestamp = info.TimeStamp;
                _isRecordStarting = false;
            }

            // Example: start 10000 and frame 11500 give 1500.
            _timestamp = info.TimeStamp - _startTimestamp;
        }

        private void VideoProviderOnOnNewFrame(Image file)
        {
            // Each frame replaces the background image, and Refresh repaints at once rather than
            // waiting for the next paint cycle.
            _video.BackgroundImage = file;
            _video.Refresh();
        }

        /// <summary>
        /// Get saved file name
        /// </summary>
        public string SavedRecord
        {
            get { return _savedRecord; }
        }

        /// <summary>
        /// This button is also the form's CancelButton, so Escape runs the same path, and its
        /// DialogResult makes the form return Cancel even after a save; callers learn of a save
        /// through SavedRecord.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (_kinectDriver != null)
            {
                // The driver stops before the dialog, so no frames are added while the user picks
                // a file.
                _kinectDriver.Stop();
            }

            //Save record
            if (_skelInfo.Count > 0)
            {
                string directoryName = StoridgeRecords.CreateRecordDirectory();
                string name = StoridgeRecords.CreateRecordName();

                _saveFileDialog.InitialDirectory = directoryName;
                _saveFileDialog.Filter = Localization.Get.FileFilter;
                _saveFileDialog.FileName = name;

                // If the user cancels, nothing is written and _savedRecord keeps its earlier
                // value.
                DialogResult result = _saveFileDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The seat flag is read from the checkbox at save time.
                    StoridgeRecords.AddNewRecord(_skelInfo.ToArray(), _seatCheck.Checked, _saveFileDialog.FileName);
                    _savedRecord = Path.GetFileNameWithoutExtension(_saveFileDialog.FileName);
                }
            }

            // Closes whether or not anything was saved.
            Close();
        }

        private void RecordCheckCheckChanged(object sender, EventArgs e)
        {
            // Toggles made before initialisation are ignored and recording stays off.
            if (_kinectDriver == null)
            {
                return;
            }

            // Unchecking stops capture but keeps the frames. Checking again rebases time at the
            // next frame, so elapsed time restarts while the count keeps growing.
            _isRecordEnadbled = recordCheck.Checked;
            // Seated mode is locked while recording, so every frame in a recording shares the one
            // flag that is saved with it.
            _seatCheck.Enabled = !_isRecordEnadbled;
            if (_isRecordEnadbled)
            {
                _isRecordStarting = true;
            }
        }

        private void ResetButtonClick(object sender, EventArgs e)
        {
            // A reset during recording rebases the zero point on the next frame.
            if (_isRecordEnadbled)
            {
                _isRecordStarting = true;
            }

            // Frames are discarded whether or not recording is on; the blank labels refill on the
            // next tick only while recording.
            _skelInfo.Clear();
            _skeltonCount.Text = _elapsedInfo.Text = "";
        }

        /// <summary>
        /// Fires at the WinForms Timer's default interval, since none is set.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // The driver is created on the first tick, after the constructor has run. The flag is
            // cleared only after InitKinect returns, so if it throws, the next tick tries again.
            if (_isInitKinect)
            {
                InitKinect();
                _isInitKinect = false;
            }

            if (!_isRecordEnadbled || _kinectDriver == null)
            {
                return;
            }

            // _timestamp is in milliseconds, the sensor's unit: 1500 shows as "1500.00 ms".
            var ticks = TimeSpan.FromMilliseconds(_timestamp);

            // The labels change only while recording, so after stopping they keep their last
            // values.
            _skeltonCount.Text = _skelInfo.Count.ToString();
            _elapsedInfo.Text = ticks.TotalMilliseconds.ToString("0.00") + " ms";
        }

        private void SeatCheckCheckedChanged(object sender, EventArgs e)
        {
            bool isSeat = _seatCheck.Checked;

            if (_kinectDriver != null)
            {
                // Applied at once; the checkbox is disabled during recording, so this only runs
                // between recordings.
                _kinectDriver.SetSeat(isSeat);
            }
        }

        private void AngleSelectorValueChanged(object sender, EventArgs e)
        {
            if (_kinectDriver == null)
            {
                return;
            }

            var sensor = _kinectDriver.Kinect;
            if (sensor != null)
            {
                // The decimal value is truncated to int; the selector allows -27..27 with a step
                // of 4, though typed values need not be multiples of 4.
                sensor.ElevationAngle = (int) _angleSelector.Value;
            }
        }

        /// <summary>
        /// The combo holds four items, so the cast covers indices 0 to 3.
        /// </summary>
        private void FilterComboSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_kinectDriver != null)
            {
                // The combo item order must match the SmoothLevel order. Changes made before the
                // driver exists, including the index set in the constructor, are not sent.
                _kinectDriver.SetSmooth((KinectDriver.SmoothLevel)_filterCombo.SelectedIndex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                // The container owns the timer, so disposing it stops further ticks.
                _components.Dispose();
            }
            // However the form was closed, the sensor stops and no longer reaches this form.
            if (disposing && _kinectDriver != null)
            {
                // Stop runs here even if OkButtonClick has already stopped the driver.
                _kinectDriver.Stop();
                _kinectDriver.SkeletonTracker.OnSkeletonEvent -= OnSkeletonTracked;
                if (_kinectDriver.VideoProvider != null)
                    _kinectDriver.VideoProvider.OnNewFrame -= VideoProviderOnOnNewFrame;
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
            this._components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this._angleSelector = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this._elapsedInfo = new System.Windows.Forms.Label();
            this._skeltonCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._seatCheck = new System.Windows.Forms.CheckBox();
            this.recordCheck = new System.Windows.Forms.CheckBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this._video = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this._components);
            this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this._filterCombo = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._angleSelector)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._video)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(119, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Elevation angle";
            // 
            // _angleSelector
            // 
            this._angleSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._angleSelector.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this._angleSelector.Location = new System.Drawing.Point(212, 17);
            this._angleSelector.Maximum = new decimal(new int[] {
            27,
            0,
            0,
            0});
            this._angleSelector.Minimum = new decimal(new int[] {
            27,
            0,
            0,
            -2147483648});
            this._angleSelector.Name = "_angleSelector";
            this._angleSelector.Size = new System.Drawing.Size(45, 20);
            this._angleSelector.TabIndex = 44;
            this._angleSelector.ValueChanged += new System.EventHandler(this.AngleSelectorValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this._filterCombo);
            this.groupBox1.Controls.Add(this._elapsedInfo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._angleSelector);
            this.groupBox1.Controls.Add(this._skeltonCount);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._seatCheck);
            this.groupBox1.Controls.Add(this.recordCheck);
            this.groupBox1.Controls.Add(this.resetButton);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(575, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 297);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Kinect";
            // 
            // _elapsedInfo
            // 
            this._elapsedInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._elapsedInfo.Location = new System.Drawing.Point(207, 193);
            this._elapsedInfo.Name = "_elapsedInfo";
            this._elapsedInfo.Size = new System.Drawing.Size(50, 24);
            this._elapsedInfo.TabIndex = 46;
            this._elapsedInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _skeltonCount
            // 
            this._skeltonCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._skeltonCount.Location = new System.Drawing.Point(156, 193);
            this._skeltonCount.Name = "_skeltonCount";
            this._skeltonCount.Size = new System.Drawing.Size(46, 24);
            this._skeltonCount.TabIndex = 26;
            this._skeltonCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 199);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Skeletons :";
            // 
            // _seatCheck
            // 
            this._seatCheck.AutoSize = true;
            this._seatCheck.Checked = true;
            this._seatCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this._seatCheck.Location = new System.Drawing.Point(27, 19);
            this._seatCheck.Name = "_seatCheck";
            this._seatCheck.Size = new System.Drawing.Size(48, 17);
            this._seatCheck.TabIndex = 34;
            this._seatCheck.Text = "seat";
            this._seatCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._seatCheck.UseVisualStyleBackColor = true;
            this._seatCheck.CheckedChanged += new System.EventHandler(this.SeatCheckCheckedChanged);
            // 
            // recordCheck
            // 
            this.recordCheck.Appearance = System.Windows.Forms.Appearance.Button;
            this.recordCheck.Location = new System.Drawing.Point(30, 238);
            this.recordCheck.Name = "recordCheck";
            this.recordCheck.Size = new System.Drawing.Size(88, 24);
            this.recordCheck.TabIndex = 21;
            this.recordCheck.Text = "record";
            this.recordCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.recordCheck.UseVisualStyleBackColor = true;
            this.recordCheck.CheckedChanged += new System.EventHandler(this.RecordCheckCheckChanged);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(156, 239);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(101, 23);
            this.resetButton.TabIndex = 28;
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.ResetButtonClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 439);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "Status:";
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(110, 433);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(432, 24);
            this.label4.TabIndex = 41;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _video
            // 
            this._video.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this._video.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._video.Location = new System.Drawing.Point(12, 12);
            this._video.Name = "_video";
            this._video.Size = new System.Drawing.Size(530, 399);
            this._video.TabIndex = 40;
            this._video.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(708, 439);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 23);
            this.btnCancel.TabIndex = 46;
            this.btnCancel.Text = "Save && Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.TimerTick);
            // 
            // _saveFileDialog
            // 
            this._saveFileDialog.DefaultExt = ".xml";
            // 
            // _filterCombo
            // 
            this._filterCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._filterCombo.FormattingEnabled = true;
            this._filterCombo.Items.AddRange(new object[] {
            "none",
            "smooth",
            "less",
            "least"});
            this._filterCombo.Location = new System.Drawing.Point(156, 85);
            this._filterCombo.Name = "_filterCombo";
            this._filterCombo.Size = new System.Drawing.Size(101, 21);
            this._filterCombo.TabIndex = 47;
            this._filterCombo.SelectedIndexChanged += new System.EventHandler(this.FilterComboSelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(75, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Filter:";
            // 
            // RecorderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(869, 492);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._video);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecorderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record Motion";
            ((System.ComponentModel.ISupportInitialize)(this._angleSelector)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._video)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
