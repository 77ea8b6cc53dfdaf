using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using Resources;

namespace XNAGraphicsDevice
{
    /// <summary>
    /// A Control that draws with the shared graphics device: it acquires the device once its
    /// handle exists, registers it in Services, and on each paint sets the viewport, calls Draw
    /// and presents. In the designer it paints nothing of its own.
    /// </summary>
    public abstract class GraphicsDeviceControl : Control
    {
        private SharedGraphicsDeviceService _graphicsDeviceService;
        private readonly ServiceContainer _services = new ServiceContainer();

        public GraphicsDevice GraphicsDevice
        {
            get { return _graphicsDeviceService == null ? null : _graphicsDeviceService.GraphicsDevice; }
        }

        public ServiceContainer Services
        {
            get { return _services; }
        }

        protected override void OnCreateControl()
        {
            if (!DesignMode)
            {
                _graphicsDeviceService = SharedGraphicsDeviceService.Acquire(Handle, ClientSize.Width, ClientSize.Height);
                _services.AddService<IGraphicsDeviceService>(_graphicsDeviceService);
                Initialize();
            }
            base.OnCreateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (_graphicsDeviceService != null)
            {
                _graphicsDeviceService.Release(disposing);
                _graphicsDeviceService = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (GraphicsDevice == null)
            {
                base.OnPaint(e);
                return;
            }
            // The shared back buffer grows to the largest control that draws with it.
            PresentationParameters parameters = GraphicsDevice.PresentationParameters;
            if (ClientSize.Width > parameters.BackBufferWidth || ClientSize.Height > parameters.BackBufferHeight)
                _graphicsDeviceService.ResizeDevice(ClientSize.Width, ClientSize.Height);
            GraphicsDevice.Viewport = new Viewport(0, 0, ClientSize.Width, ClientSize.Height);
            Draw();
            GraphicsDevice.Present();
        }

        protected abstract void Initialize();

        protected abstract void Draw();
    }
}
