using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using GestureLibrary.AnalizatorRealTime;
using GestureLibrary.Api;
using GestureLibrary.Utils;

namespace IxveMex.Utils
{
    /// <summary>
    /// Splits the selected joint's trace into segments and writes the gesture definition of the
    /// checked ones, code that a program like SampleRecognize registers with its manager.
    /// </summary>
    public sealed class CodeGeneratorControl : UserControl
    {
        public delegate void ChangeMaskSelectHandler(int start, int end);
        public delegate void UpdateCodeGeneratorHandler(bool enableCodeGen);

        /// <summary>
        /// Raised with a segment's frames when the user picks it.
        /// </summary>
        public static event ChangeMaskSelectHandler ChangeMaskSelectTarget;

        /// <summary>
        /// Raised when the radius, the pause length or the smoothing changes, so the trace is
        /// analysed again.
        /// </summary>
        public static event UpdateCodeGeneratorHandler UpdateCodeGeneratorTarget;

        /// <summary>
        /// The analysers keep at most this many samples.
        /// </summary>
        private const int MaxSamples = 300;

        private readonly List<VectorInfo> _segments = new List<VectorInfo>();
        private string _nameGesture = "gesture";
        private senseJointType _mainBone = senseJointType.End;
        private bool _filling;

        private readonly NumericUpDown _radius = new NumericUpDown { Maximum = 1000, Value = 60, Width = 60 };
        private readonly NumericUpDown _pauseLength = new NumericUpDown { Maximum = 300, Value = 6, Width = 60 };
        private readonly CheckBox _smooth = new CheckBox { Text = "Smooth", AutoSize = true };
        private readonly ListView _list = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false, MultiSelect = false, Dock = DockStyle.Top, Height = 300 };
        private readonly TextBox _code = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

        public CodeGeneratorControl()
        {
            FlowLayoutPanel settings = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            settings.Controls.Add(new Label { Text = "Pause radius", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            settings.Controls.Add(_radius);
            settings.Controls.Add(new Label { Text = "Min pause", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            settings.Controls.Add(_pauseLength);
            settings.Controls.Add(_smooth);
            _list.Columns.Add("Segment", 110);
            _list.Columns.Add("Frames", 70);
            _list.Columns.Add("Params", 110);
            _list.Columns.Add("Axis", 60);
            Controls.Add(_code);
            Controls.Add(_list);
            Controls.Add(settings);

            _radius.ValueChanged += OnSettingChanged;
            _pauseLength.ValueChanged += OnSettingChanged;
            _smooth.CheckedChanged += OnSettingChanged;
            _list.ItemChecked += OnItemChecked;
            _list.SelectedIndexChanged += OnSelectedIndexChanged;
        }

        /// <summary>
        /// The name the generated gesture gets.
        /// </summary>
        public string NameGesture
        {
            set
            {
                _nameGesture = value;
                UpdateCode();
            }
        }

        public void clearTrace()
        {
            _segments.Clear();
            _filling = true;
            _list.Items.Clear();
            _filling = false;
            _code.Text = "";
        }

        /// <summary>
        /// Two-joint mode (app is main's symmetric joint) splits the turn of the main-app line
        /// through RotatorSmart; otherwise main's place relative to app goes through VectorSmart.
        /// Frames are numbered as in the record.
        /// </summary>
        public void analizTrace(IMark[] marks, senseJointType main, senseJointType app)
        {
            clearTrace();
            _mainBone = main;
            MarkProcessor processor = new MarkProcessor();
            processor.Set(marks);
            IMark[] traced = processor.GetMarks(_smooth.Checked);
            Vector3[] mainTrace = processor.GetTrace(traced, main);
            Vector3[] appTrace = processor.GetTrace(traced, app);
            int first = Math.Max(0, traced.Length - MaxSamples);
            int radius = (int)_radius.Value;
            int pauseLength = (int)_pauseLength.Value;

            VectorInfo[] infos;
            if (app != main && app == main.FindSymmetricBone())
            {
                RotatorSmart rotator = new RotatorSmart();
                for (int i = first; i < traced.Length; i++)
                    rotator.Set(mainTrace[i], appTrace[i], traced[i].TimeStamp);
                infos = rotator.Test(radius, pauseLength, true);
            }
            else
            {
                VectorSmart smart = new VectorSmart();
                for (int i = first; i < traced.Length; i++)
                    smart.Set(mainTrace[i] - appTrace[i], traced[i].TimeStamp);
                infos = smart.Test(radius, pauseLength, true);
            }

            _filling = true;
            foreach (VectorInfo segment in infos)
            {
                VectorInfo info = segment;
                info.Start += first;
                info.End += first;
                info.Checked = true;
                _segments.Add(info);
                ListViewItem item = new ListViewItem(new[] { info.Name, info.FromTo, info.Param, info.AxisInfo });
                item.Checked = true;
                _list.Items.Add(item);
            }
            _filling = false;
            UpdateCode();
        }

        /// <summary>
        /// The line creating the gesture, each checked segment's command in order and the line
        /// registering it.
        /// </summary>
        private void UpdateCode()
        {
            if (_segments.Count == 0)
                return;
            StringBuilder code = new StringBuilder();
            code.AppendLine("ixveMexActionGesture gesture = new ixveMexActionGesture(\"" + _nameGesture + "\", senseJointType." + _mainBone + ");");
            code.AppendLine("  gesture.SetScatter(ixveMexActionGesture.Scatter.L);");
            code.AppendLine("  gesture.SetDirection(ixveMexActionGesture.Direction.VERT);");
            code.AppendLine("  gesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);");
            foreach (VectorInfo segment in _segments)
                if (segment.Checked)
                    code.AppendLine(segment.Command);
            code.AppendLine("manager.AddGesture(gesture);");
            _code.Text = code.ToString();
        }

        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_filling)
                return;
            // VectorInfo is a struct: the list's copy is changed and stored back.
            VectorInfo info = _segments[e.Item.Index];
            info.Checked = e.Item.Checked;
            _segments[e.Item.Index] = info;
            UpdateCode();
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_list.SelectedIndices.Count == 0 || ChangeMaskSelectTarget == null)
                return;
            VectorInfo info = _segments[_list.SelectedIndices[0]];
            ChangeMaskSelectTarget(info.Start, info.End);
        }

        private void OnSettingChanged(object sender, EventArgs e)
        {
            if (UpdateCodeGeneratorTarget != null)
                UpdateCodeGeneratorTarget(true);
        }
    }
}
