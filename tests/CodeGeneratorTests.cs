/*
 * Tests the gesture code generator by building joint records in memory and feeding them to a
 * CodeGeneratorControl shown on a form. The control's segment list and generated C# text are then
 * read back through SceneTests.Field. The last test compiles that text into a Register method,
 * runs it against a new ixveMexGestureManager and replays the record, once through KinectDriver
 * and once straight into the manager, to see which gestures get named. Results arrive through
 * static events on the control and manager classes, so one handler hears every instance that
 * raises them.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GestureLibrary.Api;
using GestureLibrary.senseGesture;
using IxveMex.Utils;
using Microsoft.CSharp;
using sense.KinectLibrary.Impl;
using Xunit;

namespace Tests
{
    public class CodeGeneratorTests : StaticEvents
    {
        // The right hand holds still, moves 0.3 m right, holds, moves back and holds.
        static IMark[] HandRecord()
        {
            List<IMark> marks = new List<IMark>();
            float x = 0.3f;
            // x is stepped before each mark is added, so the five phases give 20 marks at 0.3, 10
            // rising to 0.6 in steps of 0.03, 20 at 0.6, 10 falling back to 0.3 and 20 at 0.3.
            // That makes 80 marks, stamped 33 ms apart starting from 0.
            Action<int, float> go = (frames, step) => { for (int i = 0; i < frames; i++) { x += step; marks.Add(Marks.At(marks.Count * 33, 0, 0.4f, 2, senseJointType.HandRight, x, 0.2f, 2)); } };
            go(20, 0);
            go(10, 0.03f);
            go(20, 0);
            go(10, -0.03f);
            go(20, 0);
            return marks.ToArray();
        }

        // Both wrists held in front; the line between them turns by degrees about the vertical and
        // back.
        static IMark[] TurnRecord(float degrees)
        {
            return Enumerable.Range(0, 80).Select(k =>
            {
                // The turn factor is the lesser of k − 20 and 60 − k, divided by 10 and clamped to
                // 0..1. It is 0 up to k = 20, 0.5 at k = 25, 1 from 30 to 50, 0.5 at 55 and 0
                // again from 60, so the turn ramps in, holds for 20 marks and ramps back out.
                double a = degrees * Math.PI / 180 * Math.Max(0, Math.Min(1, Math.Min(k - 20, 60 - k) / 10.0));
                // The wrists stay 0.2 m either side of the point (0, 0.2, 2). At −30 degrees the
                // right wrist sits at X 0.173, Z 2.1 and the left wrist at X −0.173, Z 1.9.
                IMark mark = Marks.At(k * 33, 0, 0.4f, 2, senseJointType.WristRight, 0.2f * (float)Math.Cos(a), 0.2f, 2 - 0.2f * (float)Math.Sin(a));
                mark.Joints[(int)senseJointType.WristLeft].X = -0.2f * (float)Math.Cos(a);
                mark.Joints[(int)senseJointType.WristLeft].Y = 0.2f;
                mark.Joints[(int)senseJointType.WristLeft].Z = 2 + 0.2f * (float)Math.Sin(a);
                return mark;
            }).ToArray();
        }

        static string Generate(IMark[] record, string name, senseJointType main, senseJointType app)
        {
            using (Form form = new Form())
            {
                CodeGeneratorControl control = Shown(form);
                control.NameGesture = name;
                control.analizTrace(record, main, app);
                // Disposing the form at the end of the using block also disposes the control on
                // it, so the text is read before that happens.
                return ((TextBox)SceneTests.Field(control, "_code")).Text;
            }
        }

        static CodeGeneratorControl Shown(Form form)
        {
            CodeGeneratorControl control = new CodeGeneratorControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            form.Show();
            return control;
        }

        [Fact]
        public void TraceGivesSegmentsAndCode()
        {
            using (Form form = new Form())
            {
                CodeGeneratorControl control = Shown(form);
                control.NameGesture = "wave";
                control.analizTrace(HandRecord(), senseJointType.HandRight, senseJointType.ShoulderCenter);

                ListView list = (ListView)SceneTests.Field(control, "_list");
                Assert.Equal(new[] { "Pause", "Increase", "Pause", "Increase", "Pause" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                string code = ((TextBox)SceneTests.Field(control, "_code")).Text;
                Assert.Contains("new ixveMexActionGesture(\"wave\", senseJointType.HandRight);", code);
                Assert.Contains("new ixveMexPause(6 , 60)", code);
                // X is mirrored: a move right points at 180 degrees, back left at 0.
                Assert.Contains("new ixveMexAction(180 , 180 , ", code);
                Assert.Contains("new ixveMexAction(0 , 0 , ", code);
                Assert.EndsWith("manager.AddGesture(gesture);" + Environment.NewLine, code);

                // Unchecking the first Increase row regenerates the code straight away. The move
                // right drops out of it, while the move back stays.
                list.Items[1].Checked = false;
                code = ((TextBox)SceneTests.Field(control, "_code")).Text;
                Assert.DoesNotContain("new ixveMexAction(180", code);
                Assert.Contains("new ixveMexAction(0 , 0 , ", code);

                // The return move is marks 50 to 59 of HandRecord, so selecting row 3 must report
                // bounds strictly between 40 and 65. The pair must also match what the row's
                // second column shows.
                int start = -1, end = -1;
                CodeGeneratorControl.ChangeMaskSelectTarget += (s, e) => { start = s; end = e; };
                list.Items[3].Selected = true;
                Assert.Equal(list.Items[3].SubItems[1].Text, start + " : " + end);
                Assert.True(start > 40 && end < 65);

                control.clearTrace();
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void SymmetricPairGivesRotationZones()
        {
            IMark[] marks = Enumerable.Range(0, 60).Select(k =>
            {
                // The right hand stays at X 0.3, Z 2.05, except for marks 20 to 39, where it
                // stands at X 0.2, Z 2.2. The left hand's Z is pinned at 2 throughout.
                IMark mark = Marks.At(k * 33, 0, 0.4f, 2, senseJointType.HandRight, k >= 20 && k < 40 ? 0.2f : 0.3f, 0.2f, k >= 20 && k < 40 ? 2.2f : 2.05f);
                mark.Joints[(int)senseJointType.HandLeft].Z = 2;
                return mark;
            }).ToArray();
            using (Form form = new Form())
            {
                CodeGeneratorControl control = Shown(form);
                control.analizTrace(marks, senseJointType.HandLeft, senseJointType.HandRight);
                ListView list = (ListView)SceneTests.Field(control, "_list");
                Assert.Equal(new[] { "Pause", "Rotator", "Pause" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("Roll", list.Items[1].SubItems[3].Text);
            }
        }

        [Fact]
        public void SettingsAskForANewAnalysis()
        {
            using (Form form = new Form())
            {
                CodeGeneratorControl control = Shown(form);
                // WinForms raises ValueChanged and CheckedChanged only when the value really
                // changes. A count of 2 therefore also depends on the radius not already being 80
                // and on the box starting unchecked.
                int asked = 0;
                CodeGeneratorControl.UpdateCodeGeneratorTarget += enable => asked++;
                ((NumericUpDown)SceneTests.Field(control, "_radius")).Value = 80;
                ((CheckBox)SceneTests.Field(control, "_smooth")).Checked = true;
                Assert.Equal(2, asked);
            }
        }
    
        static ixveMexGestureManager Compile(string code)
        {
            // The generated text is pasted into the body of a static Register method. It must
            // therefore be statements that need only the three listed namespaces and a parameter
            // named manager.
            string source = "using GestureLibrary.Api; using GestureLibrary.AnalizatorRealTime; using GestureLibrary.senseGesture;\n"
                + "public static class Generated { public static void Register(ixveMexGestureManager manager) {\n" + code + "} }";
            // Besides the compiler's defaults, only the assembly holding IMark is referenced, so
            // the generated code can reach no other assembly.
            CompilerParameters parameters = new CompilerParameters(new[] { typeof(IMark).Assembly.Location }) { GenerateInMemory = true };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            // CompilerResults.Errors also holds warnings, so a warning in the generated code fails
            // the test as well.
            Assert.Empty(compiled.Errors);
            ixveMexGestureManager manager = new ixveMexGestureManager();
            compiled.CompiledAssembly.GetType("Generated").GetMethod("Register").Invoke(null, new object[] { manager });
            return manager;
        }

        [Fact]
        public void GeneratedCodeRecognisesTheRecordPlayedThroughTheSensor()
        {
            IMark[] record = HandRecord();
            ixveMexGestureManager manager = Compile(Generate(record, "wave", senseJointType.HandRight, senseJointType.ShoulderCenter));
            List<string> names = new List<string>();
            // The handler sits on a static event, so it also collects names from the managers
            // compiled later in this test.
            ixveMexGestureManager.sighSenseRecognizerTarget += (name, probability, time) => names.Add(name);

            // Each mark becomes one frame line of X, Y and Z per joint, in the order of the mark's
            // Joints array.
            SensorTests.UseFrames(record.Select(m => m.Joints.SelectMany(j => new[] { j.X, j.Y, j.Z }).ToArray()));
            KinectDriver driver = new KinectDriver();
            int frames = 0;
            driver.SkeletonTracker.OnSkeletonEvent += mark =>
            {
                manager.Set(mark);
                manager.TestGesture();
                frames++;
            };
            driver.Init();
            Assert.True(SensorTests.Pump(() => frames == record.Length));
            driver.Stop();
            // Only one name is allowed: replaying the 80 marks must complete the gesture once and
            // raise nothing else.
            Assert.Equal(new[] { "wave" }, names);

            // Two-joint mode: the turn of the wrists, not a turn more than twice as far.
            string turn = Generate(TurnRecord(-30), "turn", senseJointType.WristLeft, senseJointType.WristRight);
            Assert.Contains("new ixveMexRotate(", turn);
            // A new manager is compiled for each angle. The code was generated from the −30 degree
            // record, so only that record's pass may add "turn".
            foreach (float degrees in new[] { -30f, -70f })
            {
                manager = Compile(turn);
                foreach (IMark mark in TurnRecord(degrees))
                {
                    manager.Set(mark);
                    manager.TestGesture();
                }
            }
            Assert.Equal(new[] { "wave", "turn" }, names);
        }
    }
}
