/*
 * Vertex layout holding one position and one normal; its element table places the normal at byte
 * offset 12, right after the position's three floats.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Bounce
{
    public struct VertexPositionNormal
    {
        /// <summary>
        /// Two Vector3 values of three 4-byte floats each gives 24 bytes per vertex.
        /// </summary>
        public const int SizeInBytes = 6*4;

        public Vector3 Position;

        public Vector3 Normal;

        public VertexPositionNormal(Vector3 position, Vector3 normal)
            : this()
        {
            this.Position = position;
            this.Normal = normal;
        }

        public static readonly VertexElement[] VertexElements =
        {
            new VertexElement (0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
            new VertexElement( 12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0 ),
        };
    }
}
