/*
 * Builds a single quad lying on one face of a bounding box, as two triangles that share the first
 * and third corners.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Bounce;
using GeoVolume3dXNA4;
using XNAGraphicsDevice;
namespace renderer3DXNA4.Utils
{
    public sealed class PlanePrimitive : Bounce.GeometricPrimitive
    {
        public PlanePrimitive(GraphicsDevice graphicsDevice, int plane, BoundingBox box)
        {
            // Indices are added before the vertices, offset by CurrentVertex as read here, giving
            // triangles 0-1-2 and 0-2-3 over the four corners added below.
            this.AddIndex(this.CurrentVertex);
            this.AddIndex(this.CurrentVertex + 1);
            this.AddIndex(this.CurrentVertex + 2);
            this.AddIndex(this.CurrentVertex);
            this.AddIndex(this.CurrentVertex + 2);
            this.AddIndex(this.CurrentVertex + 3);
            // Plane 0 places the quad at the box's maximum Z facing +Z. Plane 1 places it at the
            // minimum Y facing -Y. Both walk the corners in the same order.
            if(plane == 0) //xy plane
            {
                Vector3 n = new Vector3(0, 0, 1);
                float z = box.Max.Z;
                this.AddVertex(new Vector3(box.Min.X, box.Max.Y, z), n);
                this.AddVertex(new Vector3(box.Min.X, box.Min.Y, z), n);
                this.AddVertex(new Vector3(box.Max.X, box.Min.Y, z), n);
                this.AddVertex(new Vector3(box.Max.X, box.Max.Y, z), n);
            }
            if(plane == 1) //xz plane
            {
                Vector3 n = new Vector3(0, -1, 0);
                float y = box.Min.Y;
                this.AddVertex(new Vector3(box.Min.X, y, box.Max.Z), n);
                this.AddVertex(new Vector3(box.Min.X, y, box.Min.Z), n);
                this.AddVertex(new Vector3(box.Max.X, y, box.Min.Z), n);
                this.AddVertex(new Vector3(box.Max.X, y, box.Max.Z), n);
            }
            this.InitializePrimitive(graphicsDevice, false);
        }
    }
}
