/*
 * Draws a flat textured square, 0.4 units on a side and centered on the origin in the XY plane, as
 * two triangles through its own unlit BasicEffect. Draw places it using Position and Scale, then
 * DrawQuad sets the texture, matrices and texture coordinates and submits the six vertices.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace SceletonXNA
{
    public sealed class Plato
    {
        private GraphicsDevice _device;
        private BasicEffect _effect;
        private VertexPositionTexture[] _vertices;
        private float scale;
        private Vector3 position;
        private Vector3 up;
        private Texture2D texture;

        public Plato(GraphicsDevice device)
        {
            Up = Vector3.Up;
            _device = device;
            _effect = new BasicEffect(device);
            // Two triangles share the (s,s) to (-s,-s) diagonal, so vertices 3 and 4 repeat
            // vertices 0 and 2.
            _vertices = new VertexPositionTexture[6];
            float s = 0.2f;
            _vertices[0].Position = new Vector3(s, s, 0);
            _vertices[1].Position = new Vector3(-s, s, 0);
            _vertices[2].Position = new Vector3(-s, -s, 0);
            _vertices[3].Position = new Vector3(s, s, 0);
            _vertices[4].Position = new Vector3(-s, -s, 0);
            _vertices[5].Position = new Vector3(s, -s, 0);
        }
        public float Scale 
        {
            get { return scale; }
            set { scale = value; }
        }
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
        public Vector3 Up
        {
            get { return up; }
            set { up = value; }
        }
        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        public void Draw(Vector3 cameraPosition, Matrix view, Matrix projection)
        {
            // With XNA row vectors the translation applies before the scale, so Position is scaled
            // too: Position (1,0,0) and Scale 2 put the center at (2,0,0) and make the square 0.8
            // wide. Scale starts at 0, collapsing the square to a point until set.
            Matrix world = Matrix.CreateTranslation(Position.X,Position.Y,Position.Z) * Matrix.CreateScale(Scale);
            DrawQuad(Texture, 1, world, view, projection);
        }
        public void DrawQuad(Texture2D texture, float textureRepeats, Matrix world, Matrix view, Matrix projection)
        {
            _effect.Texture = texture;
            _effect.TextureEnabled = true;
            _effect.World = world;
            _effect.View = view;
            _effect.Projection = projection;

            // u runs from 0 at the +x edge to textureRepeats at the -x edge, v from 0 at the top
            // to textureRepeats at the bottom; Draw passes 1, mapping the texture once.
            _vertices[0].TextureCoordinate = new Vector2(+0 , +0);
            _vertices[1].TextureCoordinate = new Vector2(+textureRepeats, +0);
            _vertices[2].TextureCoordinate = new Vector2(+textureRepeats, +textureRepeats);
            _vertices[3].TextureCoordinate = new Vector2(+0, +0);
            _vertices[4].TextureCoordinate = new Vector2(+textureRepeats, +textureRepeats);
            _vertices[5].TextureCoordinate = new Vector2(+0, +textureRepeats);

            // Applying the pass sends the texture and matrices to the device, so it must come
            // before the draw call.
            _effect.CurrentTechnique.Passes[0].Apply();
            _device.DrawUserPrimitives(PrimitiveType.TriangleList, _vertices, 0, 2);
        }
    }
}
