/*
 * Hosts a BaseProject inside a graphics control, forwarding mouse, wheel and resize input to it
 * and asking it to draw. Repaints are throttled through _needsRedraw and a 50 ms timer: input
 * handlers set the flag, and each tick that finds it set clears it and calls Invalidate. Draw sets
 * the flag again whenever a project exists, so the scene keeps repainting about twenty times a
 * second.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using GeoVolume3dXNA4.Projects;
using GestureLibrary.Api;

namespace XNAGraphicsDevice
{
    public sealed class XNAControl : GraphicsDeviceControl
    {
        BaseProject _project;
        Timer _timer;
        ContentManager _content;
        /// <summary>
        /// Byte mask passed unchanged to the project's Draw on every frame; it is set through Mask.
        /// </summary>
        public byte[] _mask;             
        bool _needsRedraw = true;

        /// <summary>
        /// constructor
        /// </summary>
        public XNAControl()
            : base()
        {
        }

        public BaseProject Project
        {
            get
            {
                return _project;
            }
            set
            {
                _project = value;
            }
        }

        public void Redraw()
        {
            _needsRedraw = true;
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            if (_needsRedraw)
            {
                _needsRedraw = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Override Initalize method in GraphicsDeviceControl
        /// </summary>
        protected override void Initialize()
        {
            _content = new ContentManager(Services, "content");

            // A project assigned only after Initialize has run is never initialized by this class,
            // so Project should be set before this runs.
            if (_project != null)
            {
                _project.Initialize(_content, GraphicsDevice, Width, Height);
            }           

            MouseDown += new MouseEventHandler(OnMouseDown);
            MouseUp += new MouseEventHandler(OnMouseUp);
            MouseMove += new MouseEventHandler(OnMouseMove);
            Resize += new EventHandler(OnResize);
            Click += new EventHandler(OnClick);
            MouseWheel += new MouseEventHandler(XNAControl_MouseWheel);

            // The timer is created after the handlers are wired, and it polls _needsRedraw every
            // 50 ms on the UI thread.
            _timer = new Timer();
            _timer.Enabled = true;
            _timer.Interval = 50;
            _timer.Tick += new EventHandler(_Timer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _timer != null)
                _timer.Dispose();
            base.Dispose(disposing);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Select gives the control focus, which WinForms needs before it delivers MouseWheel
            // events here. The button argument is always 0, whichever button was pressed.
            Select();

            if (_project != null)
            {
                _project.MouseDown(0, e.X, e.Y);
            }

            _needsRedraw = true;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            Select();

            if (_project != null)
            {
                _project.MouseUp(0, e.X, e.Y);
            }

            _needsRedraw = true;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Select();             

            if (_project != null)
            {
                _project.MouseMove(0, e.X, e.Y);
            }

            _needsRedraw = true;
        }

        void XNAControl_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_project != null)
            {
                _project.MouseWheel(e.Delta);
            }

            _needsRedraw = true;
        }

        private void OnClick(object sender, EventArgs e)
        {
            Select();
        }

        private void OnResize(object sender, EventArgs e)
        {
            if (_project != null)
            {
                _project.Resize(Width, Height);
            }

            _needsRedraw = true;
        }

        public byte[] Mask { set { _mask = value; } }

        /// <summary>
        /// override draw method of GraphicsDeviceControl class
        /// </summary>
        protected override void Draw()
        {
            if (_project != null)
            {
                _project.Draw(GraphicsDevice, _mask);
                // Setting the flag again after each draw makes the next timer tick repaint, giving
                // continuous animation even without input.
                _needsRedraw = true;
            }            
        }      

        public void Set(IMark mark)
        {
            // Marks are ignored until the device exists.
            if (GraphicsDevice == null)
            {
                return;
            }

            if (_project != null)
            {
                _project.Set(mark);
            }
        }       
    }
}
