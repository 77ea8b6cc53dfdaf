/*
 * Drives the editor end to end: a refused licence at start-up, record files and their masks,
 * stepping and trimming in the schema control, and the main form's open, rewrite and delete
 * commands. Buttons and other private parts are reached by name through SceneTests.Field. The
 * class derives from StaticEvents, so handlers that the forms hang on static events are dropped
 * after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorroDex;
using EditorMotionLibrary;
using GestureLibrary.Api;
using GestureLibrary.senseGesture;
using IxveMex;
using IxveMex.Utils;
using Licensing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The editor's controls raise static events, which every form subscribes to for good.
    /// </summary>
    public class StaticEvents : IDisposable
    {
        /// <summary>
        /// xUnit disposes the test-class instance after each test, so this runs after every test
        /// here. Field-like static events keep their handlers in non-public static delegate fields.
        /// Setting those fields to null on the three types stops handlers from one test's forms
        /// firing in the next.
        /// </summary>
        public void Dispose()
        {
            foreach (Type type in new[] { typeof(ShemaMenControl), typeof(CodeGeneratorControl), typeof(ixveMexGestureManager) })
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(null, null);
        }
    }

    public class EditorTests : StaticEvents
    {
        public static IMark[] Record(int count)
        {
            // Mark k is stamped k*33 ms. All joints sit at (0, 0, 2) except HandRight at (k*0.01,
            // 0.2, 2), so mark 2's hand X is 0.02.
            return Enumerable.Range(0, count).Select(k => (IMark)Marks.At(k * 33, 0, 0, 2, senseJointType.HandRight, k * 0.01f, 0.2f, 2)).ToArray();
        }

        /// <summary>
        /// Raises the named button's Click handlers as a press would; an unknown name throws
        /// MissingFieldException.
        /// </summary>
        static void Click(object owner, string button)
        {
            ((Button)SceneTests.Field(owner, button)).PerformClick();
        }

        [Fact]
        public void LicenceCheckRefusesAndEditorClosesAtStart()
        {
            LicenseManager.InitializeLicense();
            Assert.False(LicenseManager.CheckLicense());
            Assert.False(LicenseManager.ValidateKeys("ABCDE-FGHIJ-KLMNO-PQRST-UVWXYZ123", ""));
            Assert.False(LicenseManager.IsLicenseValid);
            Assert.False(LicenseManager.IsFeatureEnabled);
            Assert.Equal(QlmLicenseLib.QlmLicense.RefusedMessage, LicenseManager.ValidationMessage);

            IxveMexForm form = new IxveMexForm();
            form.Show();
            Application.DoEvents();
            // After one message pump the refused form must be gone or hidden.
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void RecordSavesAndLoadsWithItsMask()
        {
            string file = Path.GetTempFileName();
            IMark[] marks = Record(5);
            StoridgeRecords.AddNewRecord(marks, true, file);
            MaskSceleton mask = StoridgeRecords.maskLoadInfo(file);
            // Saved with the seat flag, the header reports seat, five marks and all 20 bones.
            Assert.True(mask.Seat);
            Assert.Equal(5, mask.NumberRecords);
            Assert.Equal(20, MaskSceleton.GetSelectedBones(mask.Bones).Length);

            bool[] flags = new bool[20];
            flags[(int)senseJointType.HandRight] = true;
            // One flag per bone in joint order, then two finger types; only HandRight is set.
            MaskSceleton hand = new MaskSceleton(flags[0], flags[1], flags[2], flags[3], flags[4], flags[5], flags[6], flags[7], flags[8], flags[9],
                flags[10], flags[11], flags[12], flags[13], flags[14], flags[15], flags[16], flags[17], flags[18], flags[19], FingerType.Undef, FingerType.Close);
            // ReWrite keeps the first three marks and replaces the stored mask.
            StoridgeRecords.ReWrite(marks.Take(3).ToArray(), hand, file);

            Assert.Equal(new[] { senseJointType.HandRight }, MaskSceleton.GetSelectedBones(StoridgeRecords.maskLoadInfo(file).Bones));
            IMark[] loaded = StoridgeRecords.Load(file);
            Assert.Equal(3, loaded.Length);
            Assert.Equal(0.02f, loaded[2].Joints[(int)senseJointType.HandRight].X);
            Assert.Null(StoridgeRecords.Load(file + ".missing"));
            File.Delete(file);
            Assert.EndsWith(".sgs", StoridgeRecords.CreateRecordName());

            // Closed without saving, the recorder still stops the sensor.
            SensorTests.UseFrames(new[] { new float[60] });
            RecorderForm recorder = new RecorderForm();
            recorder.Show();
            // The driver field is not set at once, so messages are pumped until it is.
            Assert.True(SensorTests.Pump(() => SceneTests.Field(recorder, "_kinectDriver") != null));
            Microsoft.Kinect.KinectSensor sensor = ((sense.KinectLibrary.Impl.KinectDriver)SceneTests.Field(recorder, "_kinectDriver")).Kinect;
            Assert.True(sensor.IsRunning);
            recorder.Close();
            Assert.False(sensor.IsRunning);
            // Environment variables are process-wide, so clearing this one keeps the frames set
            // here out of later tests.
            Environment.SetEnvironmentVariable("KINECT_STUB_FRAMES", null);
        }

        [Fact]
        public void SchemaStepsLoopsSelectsAndTrims()
        {
            using (Form form = new Form())
            {
                ShemaMenControl shema = new ShemaMenControl { Dock = DockStyle.Fill };
                form.ClientSize = new System.Drawing.Size(500, 760);
                form.Controls.Add(shema);
                form.Show();
                IMark[] marks = Record(10);
                IMark[] trimmed = null;
                int selections = 0;
                // These are static handlers, cleared again by StaticEvents. One receives the
                // trimmed array, the other counts selection changes.
                ShemaMenControl.SetNewMarksTarget += m => trimmed = m;
                ShemaMenControl.UpdateSelectionTarget += () => selections++;
                shema.Mask = new MaskSceleton();
                shema.PlayMarks = marks;

                Click(shema, "btnStepFor");
                Click(shema, "btnStepFor");
                Assert.Equal(2, shema.PlayPointer);
                Assert.Same(marks[2], shema.GetCurrentMark());
                Click(shema, "btnStepBack");
                Click(shema, "btnStepBack");
                Click(shema, "btnStepBack");
                // Stepping back from 2 three times stops at 0.
                Assert.Equal(0, shema.PlayPointer);
                // Playing once past the end stops and rewinds.
                for (int i = 0; i < 10; i++)
                    Click(shema, "btnStepFor");
                // From 0, the tenth step would pass index 9, the last mark, so the pointer
                // rewinds.
                Assert.Equal(0, shema.PlayPointer);

                Click(shema, "btnLoopCtrl");
                // The loop advances while messages are pumped; 400 ms of DoEvents must move it
                // past 0.
                DateTime until = DateTime.Now.AddMilliseconds(400);
                while (DateTime.Now < until)
                    Application.DoEvents();
                Assert.True(shema.PlayPointer > 0);
                Click(shema, "btnStop");
                Assert.Equal(0, shema.PlayPointer);

                shema.ChangeMaskSelectTarget(2, 6);
                Assert.Equal(2, shema.getSeletedIndexes(true));
                Assert.Equal(6, shema.getSeletedIndexes(false));
                Assert.Equal(1, selections);

                Click(shema, "btnTrimSelection");
                // The end index is exclusive: selecting 2 to 6 keeps marks 2 to 5, four marks, the
                // first being marks[2] itself. The event gets the array now held, and the
                // selection end becomes the new length.
                Assert.Equal(4, shema.PlayMarks.Length);
                Assert.Same(marks[2], shema.PlayMarks[0]);
                Assert.Same(shema.PlayMarks, trimmed);
                Assert.Equal(shema.PlayMarks.Length, shema.getSeletedIndexes(false));
            }
        }

        [Fact]
        public void EditorOpensRewritesAndDeletesRecordBehindTheCheck()
        {
            // Guid format N gives 32 hex digits, so the name is unique in the record directory.
            string name = "test_record_" + Guid.NewGuid().ToString("N");
            string file = StoridgeRecords.CreateRecordDirectory() + name + ".sgs";
            StoridgeRecords.AddNewRecord(Record(10), false, file);
            using (IxveMexForm form = new IxveMexForm())
            {
                // Delegates with the same target and method compare equal, so this unsubscribes
                // the form's own Load handler. The start-up handling that closed the form in the
                // first test then never runs.
                form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "IxveMexForm_Load");
                form.Show();
                ToolStripComboBox combo = (ToolStripComboBox)SceneTests.Field(form, "comboBox");
                int index = combo.Items.IndexOf(name);
                Assert.True(index >= 0);
                // Selecting the name loads the record into the schema control and enables it.
                combo.SelectedIndex = index;

                ShemaMenControl shema = (ShemaMenControl)SceneTests.Field(form, "shemaMenControl1");
                Assert.Equal(10, shema.PlayMarks.Length);
                Assert.True(shema.Enabled);

                shema.ChangeMaskSelectTarget(0, 4);
                Click(shema, "btnTrimSelection");
                ((ToolStripMenuItem)SceneTests.Field(form, "modifyToolStripMenuItem")).PerformClick();
                // Trimmed to marks 0 to 3, the modify item writes them back, so the file now loads
                // four.
                Assert.Equal(4, StoridgeRecords.Load(file).Length);

                ((ToolStripButton)SceneTests.Field(form, "timePointerToolStripButton")).PerformClick();
                // The time-pointer button deletes the selected record, taking the file, its combo
                // entry and the control's enabled state.
                Assert.False(File.Exists(file));
                Assert.DoesNotContain(name, combo.Items.Cast<string>());
                Assert.False(shema.Enabled);
            }
        }
    }
}
