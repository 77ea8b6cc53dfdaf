/*
 * Draws a 3D stick figure, the paths its joints take over a recorded sequence of marks, and an
 * optional arm segment, all in XNA. Set(IMark) copies one mark's joint coordinates into points and
 * rebuilds the green skeleton from bones. SetTrajectory turns a mark sequence into one line
 * primitive per joint, plus two copies flattened to Z=0 and Y=0. SetDrawArm builds one segment per
 * mark between two chosen joints. Draw sets up the trackball camera and calls drawScene, which
 * draws nothing until SetTrajectory has received non-null marks. Initialize must run first, and
 * Box must be assigned before either projection option is used.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using part3dLibraryXNA;
using GestureLibrary.Api;

namespace SceletonXNA
{
    /// <summary>
    /// The effect, trackBall, spriteBatch, _device and _zoom members used below come from the base
    /// class.
    /// </summary>
    public sealed class SceletonProject:GeoVolume3dXNA4.Projects.BaseProject
    {
        /// <summary>
        /// Rebuilt only by Set(), so a change to Seat takes effect on the next Set(IMark) call.
        /// </summary>
        part3dLibraryXNA.Utils.SceletonPrimitive sceleton;
        Bounce.SpherePrimitive SpherePoints;
        renderer3DXNA4.Utils.PlanePrimitive PlaneXY;
        renderer3DXNA4.Utils.PlanePrimitive PlaneXZ;
        Plato plato;
        part3dLibraryXNA.Utils.SceletonPrimitive sceletonArm;

        /// <summary>
        /// Defaults to All, the first member of Trajectory.
        /// </summary>
        private Trajectory _selectedTraectory;
        bool flShowProjectionXY = false;
        bool flShowProjectionXZ = false;
        bool flShowArm = false;
        /// <summary>
        /// True only after SetTrajectory receives non-null marks, and drawScene returns at once
        /// while it is false.
        /// </summary>
        bool flTaj;
        /// <summary>
        /// Reset to 0 by SetTrajectory, and StartSelection can overwrite it later without any range
        /// check.
        /// </summary>
        int startSelected;
        private int endSelected;
        /// <summary>
        /// Sets the end of the drawn range in Played mode and picks which arm segment drawArm
        /// shows.
        /// </summary>
        private int playPointer;




        #region Fields

        /// <summary>
        /// In drawScene, None skips all trajectories and every other value draws them. Played draws
        /// from the first segment up to PlayPointer. Stepped draws the tajXY copies over the
        /// selection. All and Selected draw taj3d over the selection and differ only in the last
        /// Draw argument.
        /// </summary>
        public enum Trajectory
        {
            All, Selected, Stepped, Played, None
        }
        
        private bool _showSceleton = true;

        Arm _arm = Arm.none;
        public enum Arm
        {
            none=1,
            symmetric=3,
            body=4,
        }
        /// <summary>
        /// End is also the value that SetDrawArm rejects as "no joint".
        /// </summary>
        senseJointType appointmentJoint = senseJointType.End;

        //точки каркаса фигуры
        Vector3[] points = new Vector3[]{
            /*0*/new Vector3(-0.73f, 0.25f, 0),
            /*1*/new Vector3(-0.74f, 0.31f, 0),
            /*2*/new Vector3(-0.75f, 0.65f, 0),
            /*3*/new Vector3(-0.75f, 0.83f, 0),
            /*4*/new Vector3(-0.94f, 0.57f, 0),
            /*5*/new Vector3(-1.15f, 0.57f, 0),
            /*6*/new Vector3(-1.33f, 0.61f, 0),
            /*7*/new Vector3(-1.41f, 0.61f, 0),
            /*8*/new Vector3(-0.56f, 0.56f, 0),
            /*9*/new Vector3(-0.37f, 0.56f, 0),
            /*0*/new Vector3(-0.14f, 0.63f, 0),
            /*1*/new Vector3(-0.09f, 0.63f, 0),
            /*2*/new Vector3(-0.81f, 0.16f, 0),
            /*3*/new Vector3(-0.84f, -0.21f, 0),
            /*4*/new Vector3(-0.85f, -0.41f, 0),
            /*5*/new Vector3(-0.85f, -0.46f, 0),
            /*6*/new Vector3(-0.64f, 0.16f, 0),
            /*7*/new Vector3(-0.64f, -0.21f, 0),
            /*8*/new Vector3(-0.66f, -0.41f, 0),
            /*9*/new Vector3(-0.66f, -0.46f, 0)
        };

        /// <summary>
        /// Nineteen bones: the eleven upper-body bones pass true and the eight leg bones pass
        /// false. Set() does not read that third argument.
        /// </summary>
        ManBone[] bones = new ManBone[]
        {
                new ManBone(senseJointType.HipCenter, senseJointType.Spine,true),
                new ManBone(senseJointType.Spine, senseJointType.ShoulderCenter,true),
                new ManBone(senseJointType.ShoulderCenter, senseJointType.Head,true),
                new ManBone(senseJointType.ShoulderCenter, senseJointType.ShoulderLeft,true),

                new ManBone(senseJointType.ShoulderLeft, senseJointType.ElbowLeft,true),
                new ManBone(senseJointType.ElbowLeft, senseJointType.WristLeft,true),
                new ManBone(senseJointType.WristLeft, senseJointType.HandLeft,true),
                new ManBone(senseJointType.ShoulderCenter, senseJointType.ShoulderRight,true),
                new ManBone(senseJointType.ShoulderRight, senseJointType.ElbowRight,true),
                new ManBone(senseJointType.ElbowRight, senseJointType.WristRight,true),
                new ManBone(senseJointType.WristRight, senseJointType.HandRight,true),
                new ManBone(senseJointType.HipCenter, senseJointType.HipLeft,false),
                new ManBone(senseJointType.HipLeft, senseJointType.KneeLeft,false),
                new ManBone(senseJointType.KneeLeft, senseJointType.AnkleLeft,false),
                new ManBone(senseJointType.AnkleLeft, senseJointType.FootLeft,false),
                new ManBone(senseJointType.HipCenter, senseJointType.HipRight,false),
                new ManBone(senseJointType.HipRight, senseJointType.KneeRight,false),
                new ManBone(senseJointType.KneeRight, senseJointType.AnkleRight,false),
                new ManBone(senseJointType.AnkleRight, senseJointType.FootRight,false)
        };

        /// <summary>
        /// One primitive per joint index 0 to 18, filled by SetTrajectory and matched by index
        /// against the mask in the draw methods.
        /// </summary>
        private part3dLibraryXNA.Utils.SceletonPrimitive[] tajSum = new part3dLibraryXNA.Utils.SceletonPrimitive[19];
        private part3dLibraryXNA.Utils.SceletonPrimitive[] taj3d = new part3dLibraryXNA.Utils.SceletonPrimitive[19];
        private part3dLibraryXNA.Utils.SceletonPrimitive[] tajXY = new part3dLibraryXNA.Utils.SceletonPrimitive[19];
        private part3dLibraryXNA.Utils.SceletonPrimitive[] tajXZ = new part3dLibraryXNA.Utils.SceletonPrimitive[19];

        #endregion Fields

        #region Constructors

        public SceletonProject()
        {

        }
        #endregion Constructors

        #region Properties

        public bool ShowSceleton
        {
            get
            {
                return _showSceleton;
            }
            set
            {
                _showSceleton=value;
            }
        }
        public Arm ArmSceleton
        {
            set
            {
                _arm = value;
            }
        }
        public void SetDrawArm(Arm arm, senseJointType baseSenseJoint,senseJointType appSenseJoint,IMark[] marks)
        {
            sceletonArm = null;
            // A missing joint leaves the arm cleared. Null marks also leave it cleared, but keep
            // the previous _arm and appointmentJoint.
            if (baseSenseJoint == senseJointType.End || appSenseJoint == senseJointType.End)
                return;
            if (marks != null)
            {
                _arm = arm;
                appointmentJoint = appSenseJoint;

                List<Vector3> vb = new List<Vector3>();
                // One segment per mark, from the base joint to the appointment joint. Segment k
                // comes from mark k, which drawArm picks through PlayPointer. Empty marks give an
                // empty list.
                for (int i = 0; i < marks.Length; i++)
                {
                    IJoint jb = GestureLibrary.AnalizatorRealTime.MarkArray.FindJoint(marks[i], baseSenseJoint);
                    IJoint je = GestureLibrary.AnalizatorRealTime.MarkArray.FindJoint(marks[i], appSenseJoint);
                    vb.Add(ConvertVector3(jb.Place));
                    vb.Add(ConvertVector3(je.Place));
                }
                sceletonArm = new part3dLibraryXNA.Utils.SceletonPrimitive(_device, vb);
            }
        }

        private BoundingBox _box= new BoundingBox();
        /// <summary>
        /// Both planes are built only here and need _device, so assign the box after Initialize and
        /// before turning on ShowProjectionXY.
        /// </summary>
        public BoundingBox Box
        {
            set
            {
                _box = value;
                PlaneXY = new renderer3DXNA4.Utils.PlanePrimitive(_device, 0, _box);
                PlaneXZ = new renderer3DXNA4.Utils.PlanePrimitive(_device, 1, _box);
            }
        }
        public Trajectory ShowTrajectory
        {
            get
            {
                return _selectedTraectory;
            }
            set
            {
                _selectedTraectory = value;
            }
        }

        public bool ShowProjectionXY
        {
            get
            {
                return flShowProjectionXY;
            }
            set
            {
                flShowProjectionXY = value;
            }
        }
        public bool ShowProjectionXZ
        {
            get
            {
                return flShowProjectionXZ;
            }
            set
            {
                flShowProjectionXZ = value;
            }
        }
        public bool ShowArm
        {
            get
            {
                return flShowArm;
            }
            set
            {
                flShowArm = value;
            }
        }

        #endregion Properties

        #region Methods

        public override void Initialize(ContentManager content, GraphicsDevice device, int width, int height)
        {
            // Set() builds nothing while _device is null, so the base initialization comes first.
            base.Initialize(content, device, width, height);
            plato = new Plato(_device);
            Set();

            SpherePoints = new Bounce.SpherePrimitive(device, 0.03f, 16);
        }

        private void Set()
        {
            if (_device == null)
                return;
            List<Vector3> list = new List<Vector3>();
            for (int i = 0; i < bones.Length; i++)
            {
                bool flShowSegment = false;
                if (flSeat)
                {
                    // The seat filter is tested by bone index i, so only the bones it accepts add
                    // a segment.
                    if (GestureLibrary.Utils.GestureUtils.IsJointsSeat(i))
                        flShowSegment = true;
                }
                else
                {
                    flShowSegment = true;
                }
                if (!flShowSegment)
                    continue;
                // The joint enum value is used directly as an index into points, so each joint a
                // bone uses must map below 20.
                int from = (int)bones[i].From;
                int to = (int)bones[i].To;
                list.Add(points[from]);
                list.Add(points[to]);
            }
            // Each bone adds two vertices, so the full figure has 38 vertices in 19 pairs.
            sceleton = new part3dLibraryXNA.Utils.SceletonPrimitive(_device, list);
        }
        Vector3 center = Vector3.Zero;
        public Vector3 Center
        {
            set
            {
                center = value;
            }
        }

        /// <summary>
        /// Mouse input and resize are passed unchanged to the base class.
        /// </summary>
        public override void MouseDown(int id, int x, int y)
        {
            base.MouseDown(id, x, y);
        }

        public override void MouseUp(int id, int x, int y)
        {
            base.MouseUp(id, x, y);
        }

        public override void MouseMove(int id, int x, int y)
        {
            base.MouseMove(id, x, y);
        }
        public override void MouseWheel(int Delta)
        {
            base.MouseWheel(Delta);
        }

        public override void Resize(int width, int height)
        {
            base.Resize(width, height);
        }

        public override void Draw(GraphicsDevice device, byte[] mask)
        {
            device.Clear(Color.Black);

            device.RasterizerState = RasterizerState.CullNone;
            device.DepthStencilState = DepthStencilState.Default;

            float aspectRatio = device.Viewport.AspectRatio;

            Matrix rotation = trackBall.GetMatrix();

            effect.World = Matrix.CreateFromYawPitchRoll(0, 0, 0);
            Vector3 cameraPos = new Vector3(0f, 0f, -2.1f);
            // The trackball rotation is applied before the fixed look-at from z = -2.1, so the
            // scene turns about the origin.
            effect.View = rotation * Matrix.CreateLookAt(cameraPos, Vector3.Zero, Vector3.Up);

            // Field of view of 1 radian, near plane 0.01 and far plane 5000, the same values
            // drawScene uses.
            effect.Projection = Matrix.CreatePerspectiveFieldOfView(1f, aspectRatio, 1f / 100f, 1000f * 5.0f);

            drawScene(device, mask);

            spriteBatch.Begin();
            spriteBatch.End();
        }


        private void drawScene(GraphicsDevice device, byte[] mask)
        {
            if (!flTaj)
                return;

            // The scale is twice the zoom, so a _zoom of 0.5 draws at native size.
            Matrix enWorld = Matrix.CreateScale(2 * _zoom);
            Matrix world = Matrix.CreateFromYawPitchRoll(0, 0, 0);
            Vector3 cameraPos = new Vector3(0f, 0f, -2.1f);
            Matrix rotation = trackBall.GetMatrix();

            Matrix view = rotation * Matrix.CreateLookAt(cameraPos, Vector3.Zero, Vector3.Up);

            float aspectRatio = device.Viewport.AspectRatio;
            Matrix projection = Matrix.CreatePerspectiveFieldOfView(1f, aspectRatio, 0.01f, 5000f);

            Matrix oldWorld = effect.World;
            world *= enWorld;
            // effect.World gets the scale only. The centering translation is added to the local
            // world afterwards, so center is in scaled units. For example, with _zoom 1 a point at
            // x -0.75 becomes -1.5, and a center of (-1.5,0,0) moves it to 0.
            effect.World = world;
            world *= Matrix.CreateTranslation(-center);

            if (_showSceleton)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    bool flShowJoint = false;
                    // Here the seat filter is tested by point index, not by bone index as in
                    // Set().
                    if (flSeat)
                    {
                        if (GestureLibrary.Utils.GestureUtils.IsJointsSeat(i))
                            flShowJoint = true;
                    }
                    else
                    {
                        flShowJoint = true;
                    }
                    if (!flShowJoint)
                        continue;
                    Vector3 pos1 = points[i];
                    Matrix trans = Matrix.CreateTranslation(pos1);
                    Matrix t = trans * world;
                    SpherePoints.Draw(t, view, projection, Color.Yellow, false);
                }
            }
            // The lines are drawn even when ShowSceleton is false, because that flag hides only
            // the yellow spheres.
            sceleton.Draw(world, view, projection, Color.Green, false);



            if (_selectedTraectory == Trajectory.All || _selectedTraectory == Trajectory.Selected
                || _selectedTraectory == Trajectory.Stepped || _selectedTraectory == Trajectory.Played)
                drawSceletons(world, view, projection, mask);

            if (flShowArm)
                drawArm(world, view, projection);

            // This flag draws both flattened copies. tajXZ has Z=0 and is moved to the box's far Z
            // face, and tajSum has Y=0 and is moved to the box's bottom. With an unassigned Box,
            // both offsets are 0.
            if (flShowProjectionXZ && _selectedTraectory != Trajectory.None)
            {
                Matrix trans = Matrix.CreateTranslation(new Vector3(0, 0, _box.Max.Z));
                Matrix t = trans * world;
                drawXZ(t, view, projection, mask);

                trans = Matrix.CreateTranslation(new Vector3(0, _box.Min.Y, 0));
                t = trans * world;
                drawXY(t, view, projection, mask);
            }

            // PlaneXY and PlaneXZ are null until Box is assigned.
            if (flShowProjectionXY)
            {
                PlaneXY.Draw(world, view, projection, new Color(1, 0, 0, 0.5f), false);
                PlaneXZ.Draw(world, view, projection, new Color(0, 1, 0, 0.5f), false);
            }
            // Restores the caller's world matrix, so the scaling does not leak into later drawing.
            effect.World = oldWorld;
        }
        bool flSeat;
        public override void Set(IMark mark)
        {
            if (mark == null)
                return;
            IJoint[] joints = mark.Joints;
            // mark.Joints must hold at least 20 entries, and only X, Y and Z are copied.
            for (int i = 0; i < points.Length; i++)
            {
                points[i].X = joints[i].X;
                points[i].Y = joints[i].Y;
                points[i].Z = joints[i].Z;
            }
            Set();
        }

        /// <summary>
        /// Changing this does not rebuild the skeleton until the next Set(IMark).
        /// </summary>
        public bool Seat
        {
            get
            {
                return flSeat;
            }
            set
            {
                flSeat = value;
            }
        }

        #endregion Methods

        /// <summary>
        /// Copies the components into an XNA vector, because the gesture library's own Vector3 is a
        /// different type.
        /// </summary>
        public static Vector3 ConvertVector3(GestureLibrary.Utils.Vector3 vector)
        {
            return new Vector3(vector.X, vector.Y, vector.Z);
        }
        public void SetTrajectory(IMark[] marks)
        {
            // Null marks hide everything in drawScene but keep the previously built primitives.
            flTaj = marks != null;
            if (marks == null)
                return;
            for (int i = 0; i < taj3d.Length; i++)
            {
                List<Vector3> l = new List<Vector3>();
                // Consecutive marks are paired. Three marks give the segments (0,1) and (1,2),
                // which is four vertices, while zero or one mark gives an empty list.
                for (int j = 0; j < marks.Length - 1; j++)
                {
                    Vector3 p0 = ConvertVector3(marks[j].Joints[i].Place);
                    Vector3 p1 = ConvertVector3(marks[j + 1].Joints[i].Place);
                    l.Add(p0);
                    l.Add(p1);

                }
                taj3d[i] = new part3dLibraryXNA.Utils.SceletonPrimitive(_device, l);
                // Uses the same vertices as taj3d, built with the extra flag set. drawSceletons
                // uses this copy for Stepped mode.
                tajXY[i] = new part3dLibraryXNA.Utils.SceletonPrimitive(_device, l, true);
                List<Vector3> pjl = new List<Vector3>();
                for (int k = 0; k < l.Count; k++)
                {
                    Vector3 p = l[k];
                    // The copy flattened to Z=0 is stored in tajXZ.
                    p.Z = 0;
                    pjl.Add(p);
                }
                tajXZ[i] = new part3dLibraryXNA.Utils.SceletonPrimitive(_device, pjl);
                List<Vector3> pjll = new List<Vector3>();
                for (int k = 0; k < l.Count; k++)
                {
                    Vector3 p = l[k];
                    // The copy flattened to Y=0 is stored in tajSum, which drawXY draws on the box
                    // floor.
                    p.Y = 0;
                    pjll.Add(p);
                }
                tajSum[i] = new part3dLibraryXNA.Utils.SceletonPrimitive(_device, pjll);
            }
            startSelected = 0;
            // Selects the whole sequence, so three marks give a range from 0 to 2.
            endSelected = marks.Length - 1;
        }

        /// <summary>
        /// No range check is done here; the value is passed straight to the primitives' Draw calls.
        /// </summary>
        public int StartSelection
        {
            set
            {
                startSelected = value;
            }
        }
        public int EndSelection
        {
            set
            {
                endSelected = value;
            }
        }
        public int PlayPointer
        {
            get
            {
                return playPointer;
            }
            set
            {
                playPointer = value;
            }
        }
        private void drawArm(Matrix world, Matrix view, Matrix projection)
        {
            if (sceletonArm == null)
                return;
            // Draws a single step from PlayPointer to PlayPointer + 1, so the arm follows playback
            // one mark at a time.
            sceletonArm.Draw(world, view, projection, PlayPointer, PlayPointer + 1, true, true);
        }
        private void drawSceletons(Matrix world, Matrix view, Matrix projection, byte[] mask)
        {
            // A null mask hides all trajectories.
            if (taj3d == null || mask == null)
                return;
            for (int i = 0; i < taj3d.Length; i++)
            {
                if (taj3d[i] == null)
                    continue;
                // A nonzero mask byte hides joint i, so the mask needs at least 19 entries.
                if (mask[i] != 0)
                    continue;
                // Played ignores the selection and draws from 0 to playPointer. For the other
                // modes, the last argument is false only for All.
                if (_selectedTraectory == Trajectory.Played)
                {
                    taj3d[i].Draw(world, view, projection, 0, playPointer, false, true);
                }
                else
                    if (_selectedTraectory == Trajectory.Stepped)
                        tajXY[i].Draw(world, view, projection, startSelected, endSelected, false, _selectedTraectory != Trajectory.All);
                    else
                        taj3d[i].Draw(world, view, projection, startSelected, endSelected, false, _selectedTraectory != Trajectory.All);
            }
        }

        private void drawXZ(Matrix world, Matrix view, Matrix projection, byte[] mask)
        {
            if (tajXZ == null || mask == null)
                return;
            for (int i = 0; i < tajXZ.Length; i++)
            {
                if (tajXZ[i] == null)
                    continue;
                if (mask[i] != 0)
                    continue;
                // Same mode split as drawSceletons, except that the flattened copies always pass
                // true for both flags.
                if (_selectedTraectory == Trajectory.Played)
                    tajXZ[i].Draw(world, view, projection, 0, playPointer, true, true);
                else
                    tajXZ[i].Draw(world, view, projection, startSelected, endSelected, true, true);
            }
        }
        private void drawXY(Matrix world, Matrix view, Matrix projection, byte[] mask)
        {
            if (tajSum == null || mask == null)
                return;
            for (int i = 0; i < tajSum.Length; i++)
            {
                if (tajSum[i] == null)
                    continue;
                if (mask[i] != 0)
                    continue;
                // tajSum is the copy flattened to Y=0, placed on the box floor by drawScene.
                if (_selectedTraectory == Trajectory.Played)
                    tajSum[i].Draw(world, view, projection, 0, playPointer, true, true);
                else
                    tajSum[i].Draw(world, view, projection, startSelected, endSelected, true, true);
            }
        }
    }
}
