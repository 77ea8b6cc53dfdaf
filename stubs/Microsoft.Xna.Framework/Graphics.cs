// Stand-in for XNA 4.0's graphics and content types (Microsoft.Xna.Framework.Graphics and
// .Content), a renderer that can't be had here. These types keep what they are given and draw
// nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum GraphicsProfile { Reach }
    public enum SurfaceFormat { Color }
    public enum DepthFormat { Depth24 }
    public enum PrimitiveType { TriangleList, LineList }
    public enum BufferUsage { None, WriteOnly }
    public enum FillMode { Solid, WireFrame }
    public enum VertexElementFormat { Vector3 }
    public enum VertexElementUsage { Position, Normal }

    public sealed class GraphicsAdapter
    {
        public static GraphicsAdapter DefaultAdapter { get { return new GraphicsAdapter(); } }
    }

    public sealed class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; }
        public IntPtr DeviceWindowHandle { get; set; }
        public DepthFormat DepthStencilFormat { get; set; }
        public bool IsFullScreen { get; set; }
        public int MultiSampleCount { get; set; }
    }

    public struct Viewport
    {
        public Viewport(int x, int y, int width, int height) : this()
        {
            X = x; Y = y; Width = width; Height = height;
        }

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float AspectRatio { get { return Height == 0 ? 0 : (float)Width / Height; } }
    }

    public sealed class RasterizerState
    {
        /// <summary>
        /// FillMode can be set on this shared instance here, which changes it for every user. XNA's
        /// built-in state objects refuse any change.
        /// </summary>
        public static readonly RasterizerState CullNone = new RasterizerState();
        public FillMode FillMode { get; set; }
    }

    public sealed class DepthStencilState
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
    }

    public sealed class GraphicsDevice : IDisposable
    {
        public GraphicsDevice(GraphicsAdapter adapter, GraphicsProfile profile, PresentationParameters parameters)
        {
            Reset(parameters);
        }

        public PresentationParameters PresentationParameters { get; private set; }
        public Viewport Viewport { get; set; }
        /// <summary>
        /// Both states are null here until they are set. XNA's device starts with counter-clockwise
        /// culling and the default depth-stencil state.
        /// </summary>
        public RasterizerState RasterizerState { get; set; }
        public DepthStencilState DepthStencilState { get; set; }
        public IndexBuffer Indices { get; set; }
        public VertexBuffer VertexBuffer { get; private set; }
        public bool IsDisposed { get; private set; }

        public void Reset(PresentationParameters parameters)
        {
            PresentationParameters = parameters;
            Viewport = new Viewport(0, 0, parameters.BackBufferWidth, parameters.BackBufferHeight);
        }

        public void SetVertexBuffer(VertexBuffer vertexBuffer) { VertexBuffer = vertexBuffer; }
        /// <summary>
        /// Clearing, drawing and presenting do nothing here, while XNA clears, renders and shows
        /// the back buffer.
        /// </summary>
        public void Clear(Color color) { }
        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount) { }
        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) { }
        public void Present() { }
        public void Dispose() { IsDisposed = true; }
    }

    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
        event EventHandler<EventArgs> DeviceCreated;
        event EventHandler<EventArgs> DeviceDisposing;
        event EventHandler<EventArgs> DeviceReset;
        event EventHandler<EventArgs> DeviceResetting;
    }

    public struct VertexElement
    {
        public VertexElement(int offset, VertexElementFormat format, VertexElementUsage usage, int usageIndex) : this()
        {
            Offset = offset; Format = format; Usage = usage; UsageIndex = usageIndex;
        }

        public int Offset { get; private set; }
        public VertexElementFormat Format { get; private set; }
        public VertexElementUsage Usage { get; private set; }
        public int UsageIndex { get; private set; }
    }

    public sealed class VertexDeclaration
    {
        public VertexDeclaration(params VertexElement[] elements) { Elements = elements; }
        public VertexElement[] Elements { get; private set; }
    }

    public struct VertexPositionTexture
    {
        public Vector3 Position;
        public Vector2 TextureCoordinate;
    }

    public sealed class VertexBuffer
    {
        public VertexBuffer(GraphicsDevice device, VertexDeclaration declaration, int vertexCount, BufferUsage usage)
        {
            VertexCount = vertexCount;
        }

        public int VertexCount { get; private set; }
        public Array Data { get; private set; }
        /// <summary>
        /// SetData keeps the caller's array itself in Data, so later edits to that array show
        /// there. XNA copies the data into the buffer and has no Data property.
        /// </summary>
        public void SetData<T>(T[] data) where T : struct { Data = data; }
    }

    public sealed class IndexBuffer
    {
        public IndexBuffer(GraphicsDevice device, Type indexType, int indexCount, BufferUsage usage)
        {
            IndexCount = indexCount;
        }

        public int IndexCount { get; private set; }
        public Array Data { get; private set; }
        public void SetData<T>(T[] data) where T : struct { Data = data; }
    }

    public sealed class EffectPass
    {
        public void Apply() { }
    }

    public sealed class EffectTechnique
    {
        private readonly List<EffectPass> _passes = new List<EffectPass> { new EffectPass() };
        public IList<EffectPass> Passes { get { return _passes; } }
    }

    public sealed class DirectionalLight
    {
        public bool Enabled { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public Vector3 Direction { get; set; }
        public Vector3 SpecularColor { get; set; }
    }

    public sealed class BasicEffect
    {
        public BasicEffect(GraphicsDevice device)
        {
            GraphicsDevice = device;
            CurrentTechnique = new EffectTechnique();
            DirectionalLight0 = new DirectionalLight();
            DirectionalLight1 = new DirectionalLight();
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public EffectTechnique CurrentTechnique { get; private set; }
        public DirectionalLight DirectionalLight0 { get; private set; }
        public DirectionalLight DirectionalLight1 { get; private set; }
        /// <summary>
        /// World, View and Projection start here as all-zero matrices, and DiffuseColor and Alpha
        /// as zero. XNA's BasicEffect starts with identity matrices, a white diffuse colour and
        /// alpha 1.
        /// </summary>
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public Vector3 SpecularColor { get; set; }
        public Vector3 AmbientLightColor { get; set; }
        public float SpecularPower { get; set; }
        public float Alpha { get; set; }
        public bool VertexColorEnabled { get; set; }
        public bool LightingEnabled { get; set; }
        public bool TextureEnabled { get; set; }
        public Texture2D Texture { get; set; }
    }

    public sealed class Texture2D { }

    public sealed class SpriteFont { }

    public sealed class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice device) { }
        public void Begin() { }
        public void End() { }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            ServiceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public IServiceProvider ServiceProvider { get; private set; }
        public string RootDirectory { get; set; }
    }
}
