/*
 * Holds the camera controls and lighting shared by 3D scenes. Initialize stores the device and
 * content manager, builds a lit BasicEffect and a trackball sized to the given area. It must run
 * before SetPosition, Resize or any mouse handler, since those use what it creates. Mouse drags
 * drive the trackball, the wheel scales _zoom, and Draw, Set and SetTrajectory do nothing here,
 * leaving drawing and mark handling to derived projects.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TrackBall;

namespace GeoVolume3dXNA4.Projects
{
    public class BaseProject
    {
        /// <summary>
        /// Starting zoom factor; MouseWheel clamps it to 0.5–1.5, but the Zoom setter does not.
        /// </summary>
        protected float _zoom = 0.7f;
        protected BasicEffect effect;
        protected Trackball trackBall;
        protected ContentManager _content;

        protected SpriteFont font;
        protected SpriteBatch spriteBatch;
        protected GraphicsDevice _device;
        private bool _mousedown;
        private float SpeedRotate;
        private Vector3 _cameraPosition = Vector3.Zero;
        
       
        public BaseProject()
        {
        }
        public GraphicsDevice Device
        {
            get { return _device; }
        }
        /// <summary>
        /// Rebuilds the trackball from the current viewport size rather than explicit dimensions;
        /// it reads _device, so Initialize must run first.
        /// </summary>
        public void SetPosition()
        {
            #region track ball scale on device
            trackBall = new Trackball();
            trackBall.Resize(_device.Viewport.Width, _device.Viewport.Height);
            #endregion
        }


        public virtual void Initialize(ContentManager content, GraphicsDevice device, int width, int height)
        {
            _device = device;

            effect = new BasicEffect(device);
            effect.VertexColorEnabled = true;

            #region TrackBall
            trackBall = new Trackball();
            trackBall.Resize(width,height);
            
            #endregion
            #region content manager, font, sprite
            _content = content;
            spriteBatch = new SpriteBatch(device);

            // Overrides the earlier true, so shading comes from the material and lights below
            // rather than per-vertex colors.
            effect.VertexColorEnabled = false;
          
            effect.Alpha = 1.0f;
            effect.DiffuseColor = new Vector3(0.7f, 0, 0);
            effect.SpecularColor = new Vector3(0.95f, 0.95f, 0.95f);
            effect.SpecularPower = 5;
            effect.AmbientLightColor = new Vector3(0, 0, 0);

            // A full-white key light and a half-strength light pointing the opposite way, so faces
            // turned away still show shape while ambient stays black.
            effect.DirectionalLight0.Enabled = true;
            effect.DirectionalLight0.DiffuseColor = Vector3.One;
            effect.DirectionalLight0.Direction = Vector3.Normalize(new Vector3(1, -1, -1));
            effect.DirectionalLight0.SpecularColor = Vector3.One;

            effect.DirectionalLight1.Enabled = true;
            effect.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
            effect.DirectionalLight1.Direction = Vector3.Normalize(new Vector3(-1, 1, 1));
            effect.DirectionalLight1.SpecularColor = new Vector3(0.5f, 0.5f, 0.5f);

            effect.LightingEnabled = true;
            


            #endregion
        }
        public virtual void Draw(GraphicsDevice device,byte [] mask)
        {

        }
        public virtual void Resize(int width, int height)
        {
            trackBall.Resize(width, height);
        }

        #region Zoom
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }


        #endregion
        #region mouse events
        /// <summary>
        /// id is ignored; MouseMove forwards positions to the trackball only until MouseUp clears
        /// _mousedown.
        /// </summary>
        public virtual void MouseDown(int id, int x, int y)
        {
            _mousedown = true;
            trackBall.Begin(x, y);
        }
        public virtual void MouseUp(int id, int x, int y)
        {
            _mousedown = false;
        }
        public virtual void MouseMove(int id, int x, int y)
        {
            if (_mousedown) 
            {
                trackBall.Update(x, y);
            }
        }

       
        public virtual void MouseWheel(int Delta)
        {
            // A notch of 120 gives 1.08: scrolling up divides (0.7 / 1.08 ≈ 0.648), scrolling down
            // multiplies (0.7 × 1.08 = 0.756).
            float iDelta = 0.009f * Delta;
            // Returning on zero also keeps the division below from dividing by zero.
            if (Delta == 0) return;
            if (iDelta < 0)
            {
                _zoom *= -iDelta;
            }
            else
            {
                _zoom /= iDelta;
            }
            
            // Clamps keep zoom within 0.5 to 1.5 however many notches arrive.
            if (_zoom < 0.5f) _zoom = 0.5f;
            if (_zoom > 1.5f) _zoom = 1.5f;
        }
        #endregion

        public virtual void Set(GestureLibrary.Api.IMark mark) 
        {
            
        }
        public virtual void SetTrajectory(List<GestureLibrary.Api.IMark> marks) 
        { 
        }
    }
}
