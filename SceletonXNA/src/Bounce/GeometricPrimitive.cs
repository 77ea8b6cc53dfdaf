using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bounce
{
    /// <summary>
    /// Base of the primitives: a subclass adds its vertices and indices, then InitializePrimitive
    /// builds the buffers and the effect. A line primitive draws its indices in pairs, the others
    /// in threes.
    /// </summary>
    public abstract class GeometricPrimitive
    {
        protected List<VertexPositionNormal> vertices = new List<VertexPositionNormal>();
        protected List<ushort> indices = new List<ushort>();
        protected VertexBuffer vertexBuffer;
        protected IndexBuffer indexBuffer;
        protected BasicEffect basicEffect;
        private bool _lines;

        protected void AddVertex(Vector3 position, Vector3 normal)
        {
            vertices.Add(new VertexPositionNormal(position, normal));
        }

        protected void AddIndex(int index)
        {
            indices.Add((ushort)index);
        }

        /// <summary>
        /// The index the next added vertex gets.
        /// </summary>
        protected int CurrentVertex
        {
            get { return vertices.Count; }
        }

        protected void InitializePrimitive(GraphicsDevice graphicsDevice, bool lines)
        {
            _lines = lines;
            vertexBuffer = new VertexBuffer(graphicsDevice, new VertexDeclaration(VertexPositionNormal.VertexElements), vertices.Count, BufferUsage.None);
            vertexBuffer.SetData(vertices.ToArray());
            indexBuffer = new IndexBuffer(graphicsDevice, typeof(ushort), indices.Count, BufferUsage.None);
            indexBuffer.SetData(indices.ToArray());
            basicEffect = new BasicEffect(graphicsDevice);
        }

        public void Draw(Matrix world, Matrix view, Matrix projection, Color color, bool wireframe)
        {
            basicEffect.World = world;
            basicEffect.View = view;
            basicEffect.Projection = projection;
            basicEffect.DiffuseColor = color.ToVector3();
            basicEffect.Alpha = color.A / 255f;

            GraphicsDevice device = basicEffect.GraphicsDevice;
            RasterizerState rasterizerState = device.RasterizerState;
            if (wireframe)
                device.RasterizerState = new RasterizerState { FillMode = FillMode.WireFrame };
            device.SetVertexBuffer(vertexBuffer);
            device.Indices = indexBuffer;
            foreach (EffectPass pass in basicEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                device.DrawIndexedPrimitives(_lines ? PrimitiveType.LineList : PrimitiveType.TriangleList,
                    0, 0, vertices.Count, 0, _lines ? indices.Count / 2 : indices.Count / 3);
            }
            device.RasterizerState = rasterizerState;
        }
    }
}
