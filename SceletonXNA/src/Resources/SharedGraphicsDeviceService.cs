/*
 * Keeps one GraphicsDevice shared among callers through a static, reference-counted instance.
 * Acquire creates the device on the first call, using that caller's window handle and size, and
 * returns the same instance to later callers. Each Acquire is meant to be matched by one Release,
 * and the device is disposed when the count returns to zero. ResizeDevice resets the device in
 * place, with the DeviceResetting event raised before the reset and DeviceReset after it.
 */
using System;
using System.Linq;

namespace Resources
{
    sealed class SharedGraphicsDeviceService : Microsoft.Xna.Framework.Graphics.IGraphicsDeviceService
    {
        private static SharedGraphicsDeviceService instance;
        private static int referenceCount;
        private Microsoft.Xna.Framework.Graphics.GraphicsDevice graphicsDevice;
        private Microsoft.Xna.Framework.Graphics.PresentationParameters parameters;

        private SharedGraphicsDeviceService(IntPtr windowHandle, int width, int height)
        {
            this.parameters = new Microsoft.Xna.Framework.Graphics.PresentationParameters();
            // Width and height are clamped to at least 1, so a zero or negative size still gives a
            // back buffer of at least one pixel.
            this.parameters.BackBufferWidth = Math.Max(width, 1);
            this.parameters.BackBufferHeight = Math.Max(height, 1);
            this.parameters.BackBufferFormat = Microsoft.Xna.Framework.Graphics.SurfaceFormat.Color;
            this.parameters.DeviceWindowHandle = windowHandle;
            this.parameters.DepthStencilFormat = Microsoft.Xna.Framework.Graphics.DepthFormat.Depth24;
            this.parameters.IsFullScreen = false;
            this.parameters.MultiSampleCount = 4;

            this.graphicsDevice = new Microsoft.Xna.Framework.Graphics.GraphicsDevice(Microsoft.Xna.Framework.Graphics.GraphicsAdapter.DefaultAdapter, Microsoft.Xna.Framework.Graphics.GraphicsProfile.Reach, this.parameters);
        }

        public static SharedGraphicsDeviceService Acquire(IntPtr windowHandle, int width, int height)
        {
            // Interlocked keeps the count consistent across threads. Only the caller that moves it
            // from 0 to 1 builds the device, and the window handle and size passed by later
            // callers are ignored.
            if (System.Threading.Interlocked.Increment(ref referenceCount) == 1)
            {
                instance = new SharedGraphicsDeviceService(windowHandle, width, height);
            }

            return instance;
        }

        public void Release(bool disposing)
        {
            if (System.Threading.Interlocked.Decrement(ref referenceCount) == 0)
            {
                // When disposing is false, the device is neither announced nor disposed. The field
                // is still cleared, so GraphicsDevice returns null afterwards.
                if (disposing)
                {
                    if (this.DeviceDisposing != null)
                    {
                        this.DeviceDisposing(this, EventArgs.Empty);
                    }

                    this.graphicsDevice.Dispose();
                }

                this.graphicsDevice = null;
            }
        }


        public void ResizeDevice(int width, int height)
        {
            if (this.DeviceResetting != null)
            {
                this.DeviceResetting(this, EventArgs.Empty);
            }
            // The back buffer only grows: with a current size of 800x600 and a request of 640x700,
            // it becomes 800x700, so shrinking the control keeps the larger buffer.
            this.parameters.BackBufferWidth = Math.Max(this.parameters.BackBufferWidth, width);
            this.parameters.BackBufferHeight = Math.Max(this.parameters.BackBufferHeight, height);

            this.graphicsDevice.Reset(this.parameters);
            if (this.DeviceReset != null)
            {
                this.DeviceReset(this, EventArgs.Empty);
            }
        }

        public Microsoft.Xna.Framework.Graphics.GraphicsDevice GraphicsDevice
        {
            get { return this.graphicsDevice; }
        }

        public event EventHandler<EventArgs> DeviceCreated;

        public event EventHandler<EventArgs> DeviceDisposing;

        public event EventHandler<EventArgs> DeviceReset;

        public event EventHandler<EventArgs> DeviceResetting;

    }
}
