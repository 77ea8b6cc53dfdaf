using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bounce
{
    /// <summary>
    /// Geometric primitive class for drawing spheres.
    /// </summary>
    public sealed class SpherePrimitive : GeometricPrimitive
    {
        #region Constructors

        /// <summary>
        /// Defaults to a unit diameter with 18 vertical and 36 horizontal segments.
        /// </summary>
        public SpherePrimitive(GraphicsDevice graphicsDevice)
            : this(graphicsDevice, 1, 18)
        { }

        /// <summary>
        /// Constructs a new sphere primitive, using the specified tessellation level.
        /// </summary>
        public SpherePrimitive(GraphicsDevice graphicsDevice, float diameter, int tessellation)
        {
            // Fewer than three segments cannot enclose a volume.
            if (tessellation < 3)
                throw new ArgumentOutOfRangeException("tessellation");

            // Vertex count is 2 + (tessellation-1)*2*tessellation. For example, 18 gives 2 + 17*36
            // = 614.
            int verticalSegments = tessellation;
            int horizontalSegments = tessellation * 2;

            float radius = diameter / 2;

            // Start with a single vertex at the bottom of the sphere.
            this.AddVertex(Vector3.Down * radius, Vector3.Down);

            // Create rings of vertices at progressively higher latitudes.
            for (int i = 0; i < verticalSegments - 1; i++)
            {
                // Latitudes run strictly between -π/2 and +π/2; the poles are the separate single
                // vertices.
                float latitude = ((i + 1) * MathHelper.Pi /
                                            verticalSegments) - MathHelper.PiOver2;

                float dy = (float)Math.Sin(latitude);
                float dxz = (float)Math.Cos(latitude);

                // Create a single ring of vertices at this latitude.
                for (int j = 0; j < horizontalSegments; j++)
                {
                    float longitude = j * MathHelper.TwoPi / horizontalSegments;

                    float dx = (float)Math.Cos(longitude) * dxz;
                    float dz = (float)Math.Sin(longitude) * dxz;

                    // On a unit sphere the direction from the centre is also the outward normal,
                    // so one vector serves both; the position is scaled by radius.
                    Vector3 normal = new Vector3(dx, dy, dz);

                    this.AddVertex(normal * radius, normal);
                }
            }

            // Finish with a single vertex at the top of the sphere.
            this.AddVertex(Vector3.Up * radius, Vector3.Up);

            // Create a fan connecting the bottom vertex to the bottom latitude ring.
            for (int i = 0; i < horizontalSegments; i++)
            {
                this.AddIndex(0);

                // The modulo wraps the last triangle back to the first vertex of the ring. Taking
                // next before current sets the winding.
                this.AddIndex(1 + (i + 1) % horizontalSegments);
                this.AddIndex(1 + i);
            }

            // Fill the sphere body with triangles joining each pair of latitude rings.
            for (int i = 0; i < verticalSegments - 2; i++)
            {
                for (int j = 0; j < horizontalSegments; j++)
                {
                    int nextI = i + 1;
                    int nextJ = (j + 1) % horizontalSegments;

                    // Ring i starts at vertex 1 + i*horizontalSegments, after the bottom pole at
                    // index 0.
                    this.AddIndex(1 + i * horizontalSegments + j);
                    this.AddIndex(1 + i * horizontalSegments + nextJ);
                    this.AddIndex(1 + nextI * horizontalSegments + j);

                    this.AddIndex(1 + i * horizontalSegments + nextJ);
                    this.AddIndex(1 + nextI * horizontalSegments + nextJ);
                    this.AddIndex(1 + nextI * horizontalSegments + j);
                }
            }

            // Create a fan connecting the top vertex to the top latitude ring.
            for (int i = 0; i < horizontalSegments; i++)
            {
                // Once every vertex is added, CurrentVertex-1 is the top pole and
                // CurrentVertex-2-k walks the top ring backwards.
                this.AddIndex(CurrentVertex - 1);

                this.AddIndex(CurrentVertex - 2 - (i + 1) % horizontalSegments);
                this.AddIndex(CurrentVertex - 2 - i);
            }

            InitializePrimitive(graphicsDevice, false);
        }

        #endregion
    }
}
