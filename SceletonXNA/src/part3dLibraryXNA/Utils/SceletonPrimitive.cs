/*
 * Builds line-segment geometry from a list of points and draws it in up to three colours. Each
 * vertex gets an Up normal and an index equal to its position, so every two indices form one line
 * of a LineList. The two-argument constructor joins consecutive point pairs. The strip constructor
 * reads points in groups of four and stores all first pairs before all second pairs, which lets
 * Draw(effect, odd) colour the two halves separately. The matrix Draw chooses between these
 * layouts through m_strip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Bounce;
using GeoVolume3dXNA4;
using XNAGraphicsDevice;
namespace part3dLibraryXNA.Utils
{
    public sealed class SceletonPrimitive : Bounce.GeometricPrimitive 
    {
        /// <summary>
        /// Set only by the three-argument constructor; when false, the matrix Draw colours lines by
        /// range.
        /// </summary>
        bool m_strip;

        public SceletonPrimitive(
            GraphicsDevice graphicsDevice,
            List<Vector3> points,
            bool strip)
        {
            m_strip = strip;

            Vector3 n = Vector3.Up;
            int i, l = points.Count;
            int u = 0;
            int b = 0;
            // Only whole groups of four are read, so points beyond a multiple of 4 are skipped.
            // For example, 8 points become vertices p0, p1, p4, p5, then p2, p3, p6, p7.
            for(i=0;i<l/4;i++)
            {
                this.AddVertex(points[b++], n);
                this.AddIndex(u++);
                this.AddVertex(points[b++], n);
                this.AddIndex(u++);
                b+=2;
            }
            b = 2;
            for(int p=0;p<l/4;p++)
            {
                this.AddVertex(points[b++], n);
                this.AddIndex(u++);
                this.AddVertex(points[b++], n);
                this.AddIndex(u++);
                b+=2;
            }

            this.InitializePrimitive(graphicsDevice, true);
        }

        public SceletonPrimitive(
            GraphicsDevice graphicsDevice,
            List<Vector3> points)
        {
            Vector3 n = Vector3.Up;
            int i, l = points.Count;
            int u = 0;
            // When the count is odd, the last unpaired point is ignored.
            for (i = 0; i < l / 2; i++)
            {
                this.AddVertex(points[u], n);
                this.AddIndex(u++);
                this.AddVertex(points[u], n);
                this.AddIndex(u++);
            }                   

            this.InitializePrimitive(graphicsDevice, true);
        }

        /// <summary>
        /// start and end count line segments, not indices; segment k uses indices 2k and 2k+1. With
        /// 10 segments, start 8 and end 100000, t is clipped to 2.
        /// </summary>
        public void Draw(BasicEffect effect, int start, int end)
        {
            int t = end - start;
            if(t <= 0 || start < 0) return;            

            GraphicsDevice device = effect.GraphicsDevice;

            device.SetVertexBuffer(this.vertexBuffer);
            device.Indices = indexBuffer;

            foreach(EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();

                int l = indices.Count/2;

                if(start + t >= l)
                {
                    t = l - start;
                }

                if(t > 0)
                {
                    device.DrawIndexedPrimitives(
                        PrimitiveType.LineList,
                        0, 0,
                        this.vertices.Count,
                        start * 2,
                        t);
                }
            }
        }

        /// <summary>
        /// With 8 indices, l is 2, so odd false draws two lines from index 0 and odd true draws two
        /// lines from index 4, the second pair of each group of four.
        /// </summary>
        public void Draw(BasicEffect effect, bool odd)
        {
            GraphicsDevice device = effect.GraphicsDevice;

            device.SetVertexBuffer(this.vertexBuffer);
            device.Indices = indexBuffer;

            foreach(EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();

                int l = indices.Count/4;

                int p = 0;

                if(odd)
                {
                    p = l*2;
                }                

                device.DrawIndexedPrimitives(
                    PrimitiveType.LineList,
                    0, 0,
                    this.vertices.Count,
                    p,
                    l);
            }
        }

        public void Draw(
            Matrix world,
            Matrix view, 
            Matrix projection, 
            int start,
            int end,
            bool proj,
            bool drawSelected)
        {
            BasicEffect e = base.basicEffect;
            Color c = Color.Yellow;
            Color c2 = Color.Red;
            Color c3 = Color.Yellow;
            if(proj)
            {
                c2 = Color.White;
            }
            e.World = world;
            e.View = view;
            e.Projection = projection;

            e.LightingEnabled = false;


            // Segments before start and from end onward are yellow, and the selected range is red,
            // or white when proj is set. drawSelected draws only the selected range.
            if(!m_strip)
            {
                if(!drawSelected)
                {
                    e.DiffuseColor = c.ToVector3();
                    Draw(e, 0, start);
                }            
                e.DiffuseColor = c2.ToVector3();
                Draw(e, start, end);

                if(!drawSelected)
                {
                    e.DiffuseColor = c3.ToVector3();
                    Draw(e, end, 100000);
                }
            }
            else
            {
                e.DiffuseColor = c.ToVector3();
                Draw(e, false);
                e.DiffuseColor = c2.ToVector3();
                Draw(e, true);
            }

            // Lighting is switched back on afterwards, whatever its state before this call.
            e.LightingEnabled = true;
        }
    }
}
