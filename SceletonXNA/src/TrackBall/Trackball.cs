/*
 * Turns mouse drags into a rotation quaternion, as a virtual trackball. ScreenToNDC maps pixel
 * positions into the range -1 to 1, ProjectToSphere lifts them onto a curved surface, and the arc
 * between a drag's start point and its current point becomes a quaternion. Resize must supply the
 * viewport size first. Begin must start each drag before Update, because Update rotates relative
 * to the projection and rotation that Begin stored.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GeoVolume3dXNA4;

namespace TrackBall
{
    public sealed class Trackball 
    {
        protected int m_Width;
            
        protected int m_Height;

        protected Vector3 m_StartProjection;

        protected Vector3 m_CurrentProjection;

        protected Quaternion m_StartRotation;

        protected Quaternion m_CurrentRotation;
                    
        public Trackball() 
        {
            m_Width = 0;
            m_Height = 0;

            m_StartProjection = Vector3.Zero;
            m_CurrentProjection = Vector3.Zero;

            m_StartRotation = Quaternion.Identity;
            m_CurrentRotation = Quaternion.Identity;
        }

        public int Width 
        { 
            get 
            { 
                return m_Width; 
            }
        }

        public int Height 
        { 
            get 
            { 
                return m_Height; 
            }
        }

        public void Resize(int width, int height) 
        {
            m_Width = width;
            m_Height = height;
        }

        /// <summary>
        /// x maps 0 to -1 and Width to 1. With Width 800, mouseX 600 gives (1200-800)/800 = 0.5.
        /// Both axes divide by the size set in Resize.
        /// </summary>
        public Vector2 ScreenToNDC(int mouseX, int mouseY) 
        {
            // Convert screen coordinates to NDC
            float x = (2.0f * mouseX - m_Width) / m_Width;
            // Y is flipped, since screen Y grows downward: height 600 and mouseY 150 give
            // (600-300)/600 = 0.5.
            float y = (m_Height - 2.0f * mouseY) / m_Height;

            return new Vector2(x, y);
        }

        /// <summary>
        /// Inside the unit circle the point is lifted to z = 1 - length, so (0.3, 0.4), with length
        /// 0.5, gets z 0.5. On or outside the circle, x and y are divided by the square root of the
        /// length and z stays 0; a length of 4, for example, halves both.
        /// </summary>
        public Vector3 ProjectToSphere(Vector2 ndc) 
        {
            Vector3 p = new Vector3(ndc.X, ndc.Y, 0);

            // Compute the length of the vector to the point from the center
            float length = ndc.Length();

            // If the point is outside the sphere
            if (length >= 1) 
            {
                // Compute point on sphere as intersection of ray
                // with sphere silhouette (from sphere center (0, 0, 0) to
                // point (x, y, 0)) 
                p.X /= (float)Math.Sqrt(length);
                p.Y /= (float)Math.Sqrt(length); 
            } 
            else 
            {
                // Otherwise project the point to the sphere
                p.Z = 1 - length;
            }

            return p;
        }

        /// <summary>
        /// The cross product becomes the vector part and the dot product the scalar part. Once
        /// normalized, this rotates about the cross axis by twice the angle between the two
        /// vectors.
        /// </summary>
        public Quaternion GetQuaternionFromProjections(Vector3 vFrom, Vector3 vTo) 
        {
            Vector3 cross = Vector3.Cross(vFrom, vTo);

            return new Quaternion(cross.X, cross.Y, cross.Z, Vector3.Dot(vFrom, vTo));
        }

        public Quaternion GetQuaternion() 
        {  
            // Normalizes a copy, turning the unnormalized product built in Update into a unit
            // rotation while leaving the stored field as it is.
            Quaternion q = m_CurrentRotation;

            q.Normalize();
    
            return q;
        }

        public Matrix GetMatrix()
        {
            return Matrix.CreateFromQuaternion(GetQuaternion());
        }

        public void Begin(int x, int y) 
        {
            Vector2 ndc = ScreenToNDC(x, y);

            m_StartProjection = ProjectToSphere(ndc);

            m_StartRotation = m_CurrentRotation;
        }

        public void Update(int x, int y) 
        {
            Vector2 ndc = ScreenToNDC(x, y);

            m_CurrentProjection = ProjectToSphere(ndc);

            // Composes this drag's rotation with the rotation held when the drag began, so each
            // new drag continues from the previous orientation.
            m_CurrentRotation = GetQuaternionFromProjections(m_StartProjection, m_CurrentProjection) * m_StartRotation;
        }
    }
}
