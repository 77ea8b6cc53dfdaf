/*
 * Shows which recorded gesture a Kinect user has just made and, on request, moves an on-screen
 * marker with the right hand. The constructor registers six gesture definitions with one
 * ixveMexGestureManager and subscribes to its static recognition event. Once the form is shown,
 * InitKinect connects the sensor's skeleton events to that same manager. Each skeleton mark is
 * passed to the manager and tested only while the recognition check box is ticked, and any match
 * comes back through sighSenseRecognizerTarget, which rewrites the large text box. The polling
 * button runs a one-time calibration, then toggles the timer whose ticks read joints from the
 * manager, map them to screen coordinates with the calibrator's values and hand them to the screen
 * marker.
 */
using System;
using System.Windows.Forms;
using GestureLibrary.senseGesture;
using sense.KinectLibrary.Api;
using sense.KinectLibrary.Api.Skeleton;
using GestureLibrary.Api;
using sense.KinectLibrary.Impl;
using System.Drawing;


namespace IxveMex.Tests
{
    public partial class SampleRecognize : Form
    {
        #region Private member variables
        /// <summary>
        /// Stays null until InitKinect runs. It is assigned before the video provider check, so it
        /// is non-null even when no sensor was found.
        /// </summary>
        private IKinectDriver _driver;
        /// <summary>
        /// Shared by recognition and polling: skeleton events push marks into it, and timer ticks
        /// read joint positions back out of it.
        /// </summary>
        private ixveMexGestureManager _manager = new ixveMexGestureManager();
        /// <summary>
        /// Overwritten on every timer tick and read only inside timer_Tick. A null from the manager
        /// makes that tick draw nothing.
        /// </summary>
        private GestureLibrary.Api.IJoint HandRightPos;
        private GestureLibrary.Api.IJoint ShoulderCenterPos;
        /// <summary>
        /// Holds the calibration flag, the X and Y ratios and the screen maxima used by timer_Tick.
        /// Calibrate fills it when the polling button is first pressed.
        /// </summary>
        private Calibrator _calibrator = new Calibrator();
        /// <summary>
        /// Drawing is switched on and off by the polling button, in step with the timer.
        /// </summary>
        private ScreenMarker _screenmarker = new ScreenMarker();
        #endregion Private member variables

        #region Constructor
        public SampleRecognize()
        {
            InitializeComponent();
            // Gestures are registered before the recognition event is subscribed and before any
            // sensor data can arrive, because the sensor is started only from the Shown handler.
            InitGestureTriggers();
            // The event is declared on the ixveMexGestureManager type, not on the _manager
            // instance. A recognised gesture arrives in sighSenseRecognizerTarget under its
            // gesture name.
            ixveMexGestureManager.sighSenseRecognizerTarget += new ixveMexGestureManager.sighSenseRecognizerHandler(sighSenseRecognizerTarget);
        }

        #endregion Constructor

        #region public methods
        /// <summary>
        /// Initializae Kinect Sensor
        /// </summary>
        private void InitKinect()
        {
            // Refresh paints the label at once. The UI thread stays inside this method through
            // driver.Init, so without it the new text would not appear until initialization
            // finished.
            labelSensorStatus.Text = "Sensor initializing...";
            labelSensorStatus.Refresh();
            KinectDriver driver = new KinectDriver();
            driver.Init();
            // Assigned before the check below, so buttonClose_Click still calls Stop on a driver
            // whose VideoProvider was null.
            _driver = driver;

            // With no video provider the method returns before subscribing to skeleton events, so
            // no marks ever reach _manager.
            if (_driver.VideoProvider == null)
            {
                labelSensorStatus.Text = "Sensor not found";
                labelSensorStatus.ForeColor = System.Drawing.Color.Red;
                return;
            }

            // register joint position event handler
            _driver.SkeletonTracker.OnSkeletonEvent += new SkeletonEventHandler(SkeletonTracker_OnSkeletonEvent);

            // START skeleton tracking
            _driver.SetSeat(false);

            // Reached only when a video provider exists. The text box changes from the designer's
            // "Initializing..." to "Ready".
            labelSensorStatus.Text = "Sensor connected";
            textBoxGesture.Text = "Ready";
        }

        /// <summary>
        /// Registers the gestures to recognize
        /// </summary>
        public void InitGestureTriggers()
        {
            // Every definition follows the same pattern: a name, one tracked joint, the same
            // scatter, direction and break-time settings, then a list that starts and ends with a
            // pause and has one action between each pair of pauses. The name must match a case
            // label in sighSenseRecognizerTarget, otherwise a match shows nothing.
            ixveMexActionGesture zGesture = new ixveMexActionGesture("z", senseJointType.WristRight);
            zGesture.SetScatter(ixveMexActionGesture.Scatter.L);
            zGesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            zGesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
           
            // The z gesture uses pause values (5, 60) and has three actions.
            zGesture.AddAction(new ixveMexPause(5, 60));
            zGesture.AddAction(new ixveMexAction(196, 187, 9, 386, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            zGesture.AddAction(new ixveMexPause(5, 60));
            zGesture.AddAction(new ixveMexAction(327, 17, 12, 530, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            
            zGesture.AddAction(new ixveMexPause(5, 60));
            zGesture.AddAction(new ixveMexAction(186, 188, 7, 426, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            zGesture.AddAction(new ixveMexPause(5, 60));
            _manager.AddGesture(zGesture);

            // Four actions on the right wrist, separated by pause(6, 60). Hello, left_square and
            // right_knee_up use the same pause values.
            ixveMexActionGesture byeGesture = new ixveMexActionGesture("bye", senseJointType.WristRight);
            byeGesture.SetScatter(ixveMexActionGesture.Scatter.L);
            byeGesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            byeGesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
            byeGesture.AddAction(new ixveMexPause(6, 60));
            byeGesture.AddAction(new ixveMexAction(274, 276, 12, 393, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            byeGesture.AddAction(new ixveMexPause(6, 60));
            byeGesture.AddAction(new ixveMexAction(86, 82, 12, 489, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            byeGesture.AddAction(new ixveMexPause(6, 60));
            byeGesture.AddAction(new ixveMexAction(272, 274, 23, 512, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            
            byeGesture.AddAction(new ixveMexPause(6, 60));
            byeGesture.AddAction(new ixveMexAction(92, 96, 20, 465, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            byeGesture.AddAction(new ixveMexPause(6, 60));
            _manager.AddGesture(byeGesture);

            // Three actions on the right wrist, the same joint as z and bye.
            ixveMexActionGesture helloGesture = new ixveMexActionGesture("hello", senseJointType.WristRight);

            helloGesture.SetScatter(ixveMexActionGesture.Scatter.L);
            helloGesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            helloGesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
            helloGesture.AddAction(new ixveMexPause(6, 60));
            helloGesture.AddAction(new ixveMexAction(9, 353, 10, 305, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            helloGesture.AddAction(new ixveMexPause(6, 60));
            helloGesture.AddAction(new ixveMexAction(192, 178, 14, 373, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            helloGesture.AddAction(new ixveMexPause(6, 60));
            helloGesture.AddAction(new ixveMexAction(339, 2, 18, 497, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            helloGesture.AddAction(new ixveMexPause(6, 60));
            _manager.AddGesture(helloGesture);

            // The only definition that tracks the left wrist. It has four actions.
            ixveMexActionGesture leftSquareGesture = new ixveMexActionGesture("left_square", senseJointType.WristLeft);

            leftSquareGesture.SetScatter(ixveMexActionGesture.Scatter.L);
            leftSquareGesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            leftSquareGesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
            leftSquareGesture.AddAction(new ixveMexPause(6, 60));
            leftSquareGesture.AddAction(new ixveMexAction(88, 293, 15, 424, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            leftSquareGesture.AddAction(new ixveMexPause(6, 60));
            leftSquareGesture.AddAction(new ixveMexAction(351, 9, 13, 400, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            leftSquareGesture.AddAction(new ixveMexPause(6, 60));
            leftSquareGesture.AddAction(new ixveMexAction(258, 173, 16, 442, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            leftSquareGesture.AddAction(new ixveMexPause(6, 60));
            leftSquareGesture.AddAction(new ixveMexAction(177, 187, 10, 320, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            leftSquareGesture.AddAction(new ixveMexPause(6, 60));
            _manager.AddGesture(leftSquareGesture);

            // Tracks the right knee rather than a hand and has two actions.
            ixveMexActionGesture rightKneeUpGesture = new ixveMexActionGesture("right_knee_up", senseJointType.KneeRight);

            rightKneeUpGesture.SetScatter(ixveMexActionGesture.Scatter.L);
            rightKneeUpGesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            rightKneeUpGesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
            rightKneeUpGesture.AddAction(new ixveMexPause(6, 60));
            rightKneeUpGesture.AddAction(new ixveMexAction(96, 262, 18, 548, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            rightKneeUpGesture.AddAction(new ixveMexPause(6, 60));
            rightKneeUpGesture.AddAction(new ixveMexAction(277, 81, 19, 594, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            rightKneeUpGesture.AddAction(new ixveMexPause(6, 60));
            _manager.AddGesture(rightKneeUpGesture);

            // Tracks HandRight, the joint timer_Tick also uses for the marker, with pause(7, 60)
            // between its three actions.
            ixveMexActionGesture triangleGesture = new ixveMexActionGesture("triangle", senseJointType.HandRight);

            triangleGesture.SetScatter(ixveMexActionGesture.Scatter.L);
            triangleGesture.SetDirection(ixveMexActionGesture.Direction.VERT);
            triangleGesture.SetBreakGestureTime(ixveMexActionGesture.BreakGesture.Middle);
            triangleGesture.AddAction(new ixveMexPause(7, 60));
            triangleGesture.AddAction(new ixveMexAction(127, 189, 18, 380, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            triangleGesture.AddAction(new ixveMexPause(7, 60));
            triangleGesture.AddAction(new ixveMexAction(245, 164, 20, 385, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            triangleGesture.AddAction(new ixveMexPause(7, 60));
            triangleGesture.AddAction(new ixveMexAction(346, 9, 22, 501, GestureLibrary.AnalizatorRealTime.VectorInfo.AxisStatus.PLUS));
            triangleGesture.AddAction(new ixveMexPause(7, 60));
            _manager.AddGesture(triangleGesture);
        }

        /// <summary>
        /// Receives the name that was given to the ixveMexActionGesture; probable and time are not
        /// used. Each case toggles: the first match writes the gesture's label in white on its own
        /// color, and repeating the same gesture while that label is still shown swaps the two
        /// colors. For example, hello three times gives white on red, then red on white, then white
        /// on red. A name with no case leaves the box unchanged.
        /// </summary>
        private void sighSenseRecognizerTarget(string actionName, float probable, long time)
        {
            switch (actionName)
            {
                case "hello":
                    // The check compares the exact text on display, so once "Ready" or "Gestures
                    // OFF" has replaced it, the next hello starts again from white on red.
                    if (textBoxGesture.Text == "Hello!")
                    {
                        // flip colors
                        invertColors(textBoxGesture);
                    }
                    else
                    {                    
                        textBoxGesture.Text = "Hello!";
                        textBoxGesture.ForeColor = System.Drawing.Color.White;
                        textBoxGesture.BackColor = System.Drawing.Color.Red;
                  
                    }                
                    break;
                case "bye":
                    if (textBoxGesture.Text == "Bye")
                    {
                        invertColors(textBoxGesture);
                    }
                    else
                    {
                        textBoxGesture.Text = "Bye";
                        textBoxGesture.ForeColor = System.Drawing.Color.White;
                        textBoxGesture.BackColor = System.Drawing.Color.Blue;
                    }
                    break;
                case "left_square":
                    if (textBoxGesture.Text == "Square")
                    {
                        invertColors(textBoxGesture);
                    }
                    else
                    {
                        textBoxGesture.Text = "Square";
                        textBoxGesture.ForeColor = System.Drawing.Color.White;
                        textBoxGesture.BackColor = System.Drawing.Color.Green;
                    }
                    break;
                case "z":
                     if (textBoxGesture.Text == "Zorro")
                    {
                        invertColors(textBoxGesture);
                    }
                    else
                    {
                        textBoxGesture.Text = "Zorro";
                        textBoxGesture.ForeColor = System.Drawing.Color.White;
                        textBoxGesture.BackColor = System.Drawing.Color.Black;
                    }
                    break;
                case "right_knee_up":
                      if (textBoxGesture.Text == "Knee Up")
                    {
                        invertColors(textBoxGesture);
                    }
                    else
                    {
                        textBoxGesture.Text = "Knee Up";
                        textBoxGesture.ForeColor = System.Drawing.Color.White;
                        textBoxGesture.BackColor = System.Drawing.Color.Turquoise;
                    }
                    break;
                case "triangle":
                    if (textBoxGesture.Text == "Triangle")
                    {
                        invertColors(textBoxGesture);
                    }
                    else
                    {
                        textBoxGesture.Text = "Triangle";
                        textBoxGesture.ForeColor = System.Drawing.Color.White;
                        textBoxGesture.BackColor = System.Drawing.Color.Orange;
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs for every skeleton mark the driver raises. While the box is unticked, marks are
        /// dropped and not stored, so the manager receives nothing until it is ticked again. Set is
        /// called before TestGesture, so each test follows the mark just supplied.
        /// </summary>
        void SkeletonTracker_OnSkeletonEvent(IMark Mark)
        {
            // disable gesture recognition for position polling,
            // as we do not want to disturb the user 
            if (checkBoxRecognitionEnabled.Checked)
            {
                // process mark
                _manager.Set(Mark);
                // do gesture test 
                _manager.TestGesture();
            }
        }
        #endregion Public methods

        #region Event handlers
        /// <summary>
        /// Timer tick executes polling events
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Both joints are read from the manager with the same second argument, 0.
            HandRightPos = _manager.ixveMexGetJoint(senseJointType.HandRight, 0);
            ShoulderCenterPos = _manager.ixveMexGetJoint(senseJointType.ShoulderCenter, 0);            
            if (HandRightPos == null || ShoulderCenterPos == null)
            {
                return;
            }
            // get position and calculate cursor position and draw on screen
            float HandRightX = HandRightPos.X;
            float HandRightY = HandRightPos.Y;           
            float ShoulderCenterX = ShoulderCenterPos.X;
            float ShoulderCenterY = ShoulderCenterPos.Y;
            // The hand is measured relative to the shoulder center, so the marker follows the
            // hand's position against the body rather than where the user stands.
            float relativeX = HandRightX - (ShoulderCenterX);
            float relativeY = HandRightY - (ShoulderCenterY);
            //Flip the Y axis
            relativeY = -1 * relativeY;
            // Worked example: hand (0.5, 0.1) and shoulder center (0.2, 0.4) give a relative
            // offset of (0.3, -0.3), which the flip turns into (0.3, 0.3). With both ratios at
            // 1000 this becomes (300, 300). An offset that is zero or negative after the flip pins
            // that axis to 0.
            int X = (relativeX > 0) ? (int)(relativeX * _calibrator.ratioX) : 0;
            int Y = (relativeY > 0) ? (int)(relativeY * _calibrator.ratioY) : 0;
            // Upper clamp: with xScreenMax at 1919 and X at 2500, X becomes 1919. Together with
            // the lower bound above, DrawSpot receives values from 0 up to the calibrated maxima.
            if (X > _calibrator.xScreenMax) {
                X = _calibrator.xScreenMax;
            }
            if (Y > _calibrator.yScreenMax)
            {
                Y = _calibrator.yScreenMax;
            }
            _screenmarker.DrawSpot(X, Y);
        }


        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Stop is skipped only if the form closes before InitKinect has assigned _driver.
            if (_driver != null)
            {
                _driver.Stop();
            }
            Close();
        }

        /// <summary>
        /// Start position the polling (start/stop) 
        /// </summary>
        private void buttonPollingSwitch_Click(object sender, EventArgs e)
        {
            // Calibration runs on the first press only. After it succeeds, later presses go
            // straight to toggling.
            if (!_calibrator.bCalibrated)
            {
                textBoxGesture.Text = "Stand in T-pose";
                // Color.Empty on both colors clears any gesture coloring for the T-pose prompt.
                // Refresh paints the prompt before Calibrate occupies the UI thread.
                textBoxGesture.ForeColor = textBoxGesture.BackColor = System.Drawing.Color.Empty;
                textBoxGesture.Refresh();
                _calibrator.Calibrate(_manager);
                // "Ready" is shown whether calibration succeeded or not.
                textBoxGesture.Text = "Ready";
                if (_calibrator.bCalibrated)
                {
                    labelCalibrationStatus.Text = "Calibration OK";
                }
                else
                {
                    // Returning here leaves the timer and the marker off with bCalibrated still
                    // false, so the next press retries calibration.
                    labelCalibrationStatus.Text = "Calibration failed";
                    return;
                }
            }
            // The button text and marker state are chosen from the timer state before the timer is
            // flipped on the last line. For example, with the timer off, the button becomes "Stop
            // Position Polling", drawing starts, and then the timer is enabled. Interval is never
            // set, so the WinForms default of 100 ms applies.
            if (timer.Enabled)
            {            
                buttonPollingSwitch.Text = "Start Position Polling";
                _screenmarker.StopDrawing();
            }
            else
            {                
                buttonPollingSwitch.Text = "Stop Position Polling";
                _screenmarker.StartDrawing();
            }
            timer.Enabled = !timer.Enabled;
        }
      
        /// <summary>
        /// Swaps the text and background colors. It is called when the same gesture is recognized
        /// while its label is still shown, and Refresh makes the swap visible at once.
        /// </summary>
        private void invertColors(TextBox textBox)
        {
            Color foreColor = textBox.ForeColor;
            Color backColor = textBox.BackColor;
            textBox.ForeColor = backColor;
            textBox.BackColor = foreColor;
            textBox.Refresh();
        }
        private void SampleRecognize_Shown(object sender, EventArgs e)
        {
            // DoEvents lets the form finish painting before InitKinect keeps the UI thread busy.
            Application.DoEvents();

            InitKinect();
        }

        private void checkBoxRecognitionEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Either branch replaces the gesture label, so the next recognized gesture sets fresh
            // colors instead of swapping them.
            if (!checkBoxRecognitionEnabled.Checked)
            {
                textBoxGesture.Text = "Gestures OFF";
            }
            else
            {
                textBoxGesture.Text = "Ready";
            }
      
            // Color.Empty returns both colors to the text box defaults. Refresh paints the change
            // at once.
            textBoxGesture.ForeColor = textBoxGesture.BackColor = System.Drawing.Color.Empty;
            textBoxGesture.Refresh();     
        }
        #endregion Event handlers 
    }
}
