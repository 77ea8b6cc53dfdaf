/*
 * Tests the XNA skeleton view. SceletonProject builds trajectory and arm line primitives from
 * marks, XNAControl paints them through its graphics device, and Trackball turns mouse drags into
 * a rotation while the wheel zooms within limits. Private fields are read with Field and protected
 * mouse handlers are called with Raise, so the tests need no real input.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GestureLibrary.Api;
using Microsoft.Xna.Framework;
using SceletonXNA;
using TrackBall;
using XNAGraphicsDevice;
using Xunit;

namespace Tests
{
    public class SceneTests
    {
        public static object Field(object target, string name)
        {
            // GetField does not return private fields declared on base types, so each type up the
            // chain is asked in turn.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        static int Segments(object primitive)
        {
            // There are two indices per line segment.
            return ((IList)Field(primitive, "indices")).Count / 2;
        }

        static void Raise(Control control, string handler, MouseEventArgs e)
        {
            // Calls Control's protected mouse handler of that name, as the framework would on real
            // input.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void ControlOnFormTakesTrajectoryArmAndMouse()
        {
            using (Form form = new Form())
            {
                XNAControl control = new XNAControl { Size = new Size(200, 100) };
                SceletonProject project = new SceletonProject();
                control.Project = project;
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                // Showing the form and pumping messages must have created the device.
                Assert.NotNull(control.GraphicsDevice);

                IMark[] marks = Enumerable.Range(0, 5).Select(k => (IMark)Marks.At(k * 33, k * 0.1f, 0, 2)).ToArray();
                project.SetTrajectory(marks);
                project.SetDrawArm(SceletonProject.Arm.symmetric, senseJointType.HandLeft, senseJointType.HandRight, marks);
                Array paths = (Array)Field(project, "taj3d");
                // Every mark moves all joints 0.1 in X. 19 joint paths are built, each with 5
                // points and so 4 segments.
                Assert.Equal(19, paths.Length);
                Assert.All(paths.Cast<object>(), p => Assert.Equal(4, Segments(p)));
                // The arm has a segment for every mark, the last one included.
                Assert.Equal(5, Segments(Field(project, "sceletonArm")));

                project.ShowTrajectory = SceletonProject.Trajectory.Played;
                project.ShowArm = project.ShowProjectionXY = project.ShowProjectionXZ = true;
                project.Box = new BoundingBox(Vector3.Zero, Vector3.One);
                control.Mask = new byte[20];
                // A 20-byte mask, and mark 2 is given to the control to draw.
                control.Set(marks[2]);
                control.Invalidate();
                Application.DoEvents();
                // The paint ran the scene through to the device.
                Assert.NotNull(control.GraphicsDevice.VertexBuffer);
                // The square is placed at its own position, wherever the camera is.
                Plato plato = (Plato)Field(project, "plato");
                plato.Position = new Vector3(1, 0, 0);
                plato.Scale = 1;
                plato.Draw(new Vector3(0, 0, -2.1f), Matrix.Identity, Matrix.Identity);
                // M41 is the world matrix's X translation, so 1 means the square sits at its own
                // position.
                Assert.Equal(1, ((Microsoft.Xna.Framework.Graphics.BasicEffect)Field(plato, "_effect")).World.M41);

                Trackball trackball = (Trackball)Field(project, "trackBall");
                Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
                Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 50, 0));
                Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 150, 50, 0));
                // The first three events drag from 100 to 150 with the left button. The last move
                // has no button held and must not turn the scene.
                Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 190, 90, 0));
                Matrix turned = trackball.GetMatrix();
                // A drag to the right turns the scene about the Y axis only.
                Assert.Equal(-1, turned.M13, 3);
                Assert.Equal(1, turned.M22, 4);
                Raise(control, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                // Zoom starts at 0.7, and a wheel step of +120 divides it by 1.08.
                Assert.Equal(0.7f / 1.08f, project.Zoom, 4);
            }
        }

        [Fact]
        public void ZoomStaysWithinBounds()
        {
            SceletonProject project = new SceletonProject();
            project.MouseWheel(-120);
            // A step of -120 multiplies by 1.08. 0.7 * 1.08^10 is about 1.51, so the tenth step
            // already meets the 1.5 cap.
            Assert.Equal(0.7f * 1.08f, project.Zoom, 4);
            for (int i = 0; i < 20; i++)
                project.MouseWheel(-120);
            Assert.Equal(1.5f, project.Zoom);
            for (int i = 0; i < 40; i++)
                project.MouseWheel(120);
            // 1.5 / 1.08^15 is about 0.47, so 40 steps up reach the 0.5 floor.
            Assert.Equal(0.5f, project.Zoom);
            project.MouseWheel(0);
            // A zero delta leaves zoom unchanged.
            Assert.Equal(0.5f, project.Zoom);
        }

        [Fact]
        public void TrackballProjectsOntoSphereAndComposesDrags()
        {
            Trackball trackball = new Trackball();
            trackball.Resize(200, 100);
            // Below the centre is negative NDC Y.
            Assert.Equal(new Vector2(-0.5f, -0.5f), trackball.ScreenToNDC(50, 75));
            Assert.Equal(0.5f, trackball.ProjectToSphere(new Vector2(0.5f, 0)).Z, 4);
            Vector3 outside = trackball.ProjectToSphere(new Vector2(4, 0));
            // A point well outside the circle is returned with Z 0.
            Assert.Equal(new Vector3(2, 0, 0), outside);

            trackball.Begin(100, 50);
            trackball.Update(100, 50);
            // An Update at the Begin point leaves the identity.
            Assert.Equal(1, trackball.GetMatrix().M11, 5);
            trackball.Update(150, 50);
            Matrix first = trackball.GetMatrix();
            // A second drag starts from the rotation the first one left.
            trackball.Begin(100, 50);
            trackball.Update(150, 50);
            // The second drag turns further, so M11 drops below the first drag's value.
            Assert.True(trackball.GetMatrix().M11 < first.M11);
        }
    }
}
